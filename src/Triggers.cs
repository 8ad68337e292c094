/*
 * On any trigger contact, destroys both this object and the other one.
 */
using UnityEngine;

public class Triggers : MonoBehaviour
{
    public int hola = 1;

       void OnTriggerEnter(Collider col)
   {
    Destroy(gameObject);
    Destroy(col.gameObject);
   }
}
