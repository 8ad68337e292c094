using UnityEngine;

public class SpawnAfterTime : MonoBehaviour
{
    public GameObject objetoAInstanciarAT;
    public float tiempo;
    public float duracion;
    
    // Start is called before the first frame update
    void Start()
    {
        // Self-destruction at duracion also ends the repeating spawns. With tiempo 2 and duracion
        // 7, three spawn, at 2, 4 and 6 seconds.
        Invoke("Desactivar", duracion);
        InvokeRepeating("InstanciarEnemigo", tiempo, tiempo);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void InstanciarEnemigo()
    {
        Instantiate(objetoAInstanciarAT, transform.position, transform.rotation);
    }
    void Desactivar()
    {
        Destroy(gameObject);

    }
}
