using UnityEngine;

public class Instanciacion : MonoBehaviour
{
    public GameObject bala;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns exactly one copy at start, with this object's position and rotation.
        Instantiate(bala, transform.position, transform.rotation); //bala es el objeto a crear
    }
}
