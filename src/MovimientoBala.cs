/*
 * Moves the bullet forward 20 units per second. On touching a collider tagged enemigo, it
 * subtracts dañoPrincipal from that object's VidaEnemigo and destroys itself.
 */
using UnityEngine;

public class MovimientoBala : MonoBehaviour
{
    public float dañoPrincipal = 1.0f;
    private void OnTriggerEnter(Collider col)
    {
       //Tag enemigo
       if(col.gameObject.tag == "enemigo"){
            // Any object tagged enemigo needs a VidaEnemigo on the same GameObject.
            VidaEnemigo vida = col.gameObject.GetComponent<VidaEnemigo>();
            vida.hp -= dañoPrincipal;
            Destroy(gameObject);
       }



    }
    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0, 20 * Time.deltaTime);
    }
}
