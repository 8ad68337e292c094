using UnityEngine;

public class DireccionBalaEnemiga : MonoBehaviour
{
    public float dañoPrincipal = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 6 units per second along its own forward axis, independent of frame rate.
        transform.Translate(0, 0, 6 * Time.deltaTime);
    }
    private void OnTriggerEnter(Collider col)
    {
       //Tag personaje
       if(col.gameObject.tag == "personaje"){
            // Expects anything tagged "personaje" to carry VidaPlayer. Any other trigger is passed
            // through.
            VidaPlayer vida = col.gameObject.GetComponent<VidaPlayer>();
            vida.hpP -= dañoPrincipal;
            Destroy(gameObject);
       }



    }
}
