using UnityEngine;

/// <summary>
/// Trigger that removes daño hit points from any collider tagged Player each time it enters the
/// trigger.
/// </summary>
public class Daño : MonoBehaviour
{
    public bool Danio;
    Vida vida;
    VidaEjemplo vidaEjemplo;
    public float daño = 10f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    void Accion()
    {
        
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // This assumes the Player object carries a Vida component.
            Vida vida = col.gameObject.GetComponent<Vida>();
            vida.Hp -= daño;
            Danio = true;
            
        }
    }
}
