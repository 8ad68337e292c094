using UnityEngine;

public class BalaEnemiga : MonoBehaviour
{
    public float tiempo;
    public GameObject bala;
    GameObject player;
    public string escenaFinal;
    // Start is called before the first frame update
    void Start()
    {
        // Finds the target by the exact name "Nave". If no such object exists, shots keep the
        // current facing.
        player = GameObject.Find("Nave"); 
        
       // The first shot fires immediately, then every tiempo seconds, so tiempo must be above
       // zero.
       InvokeRepeating("Disparar", 0.0f, tiempo);
    }

    void Disparar()
    {
        if (player != null) //si exsite este objeto
        {
            //Apuntar hacia el objeto seleccionado.
            gameObject.transform.LookAt(player.transform);


        }
        Instantiate(bala, transform.position, transform.rotation);
    }


}
