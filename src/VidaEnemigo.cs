using UnityEngine;

public class VidaEnemigo : MonoBehaviour
{
    public Transform disparador;
    public float hp = 5; //la vida de las naves, cuanto mas tiene mas cuesta destruirla
    public Transform spawn;
    public GameObject efecto;
    public float Contador;
    // Update is called once per frame
    void Update()
    {
        if (hp <=0)
        {
            Contador = 1;
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so spawn can still be read for the
            // effect.
            Instantiate(efecto, spawn.position, spawn.rotation);
        }
    }
}
