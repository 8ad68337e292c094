/*
 * Spawns objetoAInstanciar at this object's position and rotation every tiempo seconds, starting
 * after tiempo. After duracion seconds it destroys itself, which stops spawning. With tiempo 2 and
 * duracion 7, spawns happen at 2, 4 and 6 seconds.
 */
using UnityEngine;

public class SpawnEnemigo : MonoBehaviour
{
 public GameObject objetoAInstanciar;
    public float tiempo;
    public float duracion;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Desactivar", duracion);
        InvokeRepeating("InstanciarEnemigo", tiempo, tiempo);
    }
    void InstanciarEnemigo()
    {
        Instantiate(objetoAInstanciar, transform.position, transform.rotation);
    }
    void Desactivar()
    {
        Destroy(gameObject);

    }
}
