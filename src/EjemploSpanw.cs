using UnityEngine;

public class EjemploSpanw : MonoBehaviour
{
    public Transform[] posiciones;
    public GameObject enemigo;
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < posiciones.Length; i++)
        {
        // Spawns one enemy per point, all with this object's rotation, not the point's rotation.
        Instantiate(enemigo, posiciones[i].position, transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
