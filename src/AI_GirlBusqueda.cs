/*
 * Controls a zombie enemy on a NavMeshAgent through the flags Busqueda, Ataque, Perse, PerseLenta
 * and Muerte. Each FixedUpdate runs the first set flag among search, attack, fast chase and slow
 * chase, then applies death. A 24-ray sweep sets Ataque when it sees the player. ataque,
 * persiAlChangito and perseLenta then pass control among themselves by comparing distance with
 * RangoAtaque and RangoDeteccion. When VidaEjemplo shows zero or fewer hitpoints, all flags are
 * cleared and Muerte is set, after which the agent only holds position.
 */
using UnityEngine;
using UnityEngine.AI;
public class AI_GirlBusqueda : MonoBehaviour
{
    VidaEjemplo vidaEjemplo;
    public bool Ataque;
    public bool Perse;
    public bool PerseLenta;
    public bool Muerte;
    GameObject Player;
    NavMeshAgent agent;
    public Animator animator;
    public float RangoDeteccion = 20f;
    public float RangoAtaque = 2f;
    public bool Busqueda = true;
    Quaternion anguloInicial = Quaternion.AngleAxis(-60, Vector3.up);
    Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    
    private void FixedUpdate()
    {
        if (Busqueda)//explorar el mapa
        {
            buscarPlayer();
        }
        else if (Ataque)//Atacar player
        {
            ataque();
        }
        else if (Perse)//correr directo hacia el player
        {
            persiAlChangito();
        }
        else if (PerseLenta)//caminar lento hacia player
        {
            perseLenta();
        }
        if (Muerte)//si el enemigo esta muerto que se quede quieto.
        {
            muerte();
        }
        // The death check comes last, so Muerte takes effect from the next FixedUpdate.
        if (vidaEjemplo.hitpoints <= 0)//cuando la vida del enemigo es 0 el enemigo se estara muerto
        {
            Busqueda = false;
            Ataque = false;
            Perse = false;
            PerseLenta = false;
            Muerte = true;
        }
    }
    void muerte()
    {
        // This parks the agent at its current position every tick. Removing the object is left to
        // VidaEjemplo's own death handling.
        agent.destination = transform.position;
    }

    void buscarPlayer()
    {
        RaycastHit rayEnfrente;
        Quaternion anguloActual = transform.rotation * anguloInicial;
        Vector3 eje = anguloActual * Vector3.forward;
        Vector3 posicion = transform.position;

        // The rays point at -60, -55 and so on up to +55 degrees from the facing direction, each
        // up to RangoDeteccion long. A ray ends at the first collider it hits.
        for (int i = 0; i < 24; i++)
        {
            Debug.DrawRay(posicion, eje * RangoDeteccion, Color.magenta, 0.05f);
            if (Physics.Raycast(posicion, eje, out rayEnfrente, RangoDeteccion))
            {
                Collider collider = rayEnfrente.collider;
                if (collider.tag == "Player")
                {
                    Player = collider.gameObject;
                    print("la zombi chica encontro a su kokoro");
                    // Detection goes straight to Ataque. ataque switches to Perse on the next tick
                    // if the player is still beyond RangoAtaque.
                    Ataque = true;
                    Busqueda = false;
                }
            }
            eje = stepAngle * eje;
        }
    }
    void ataque()//acitvar animacion de ataque cuando la distancia con el player es menor a RangoAtaque
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, Player.transform.position);
        // Inside RangoAtaque the zombie faces the player and plays Attack, and Ataque stays set so
        // this repeats each tick.
        if (distanciaDelPlayer < RangoAtaque)
        {
            transform.LookAt(Player.transform);
            animator.SetBool("Attack", true);
            animator.SetBool("Run", false);
            print("Atacando al Player Girl");
        }
        else
        {
            animator.SetBool("Attack", false);
            Ataque = false;
            Perse = true;
        }
    }
    void persiAlChangito()//perseguimiento cuando el player esta entre Rango y Range de Ataque
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, Player.transform.position);
        // With the defaults 2 and 20: at 10 units it chases at speed 3.5; at 1.5 it stops and
        // switches to Ataque; at 25 it drops the Run animation and switches to PerseLenta.
        if (distanciaDelPlayer > RangoAtaque && distanciaDelPlayer < RangoDeteccion)
        {

            agent.Resume();
            agent.destination = Player.transform.position;
            agent.speed = 3.5f;
            animator.SetBool("Run", true);
            animator.SetBool("Walk", false);
            animator.SetBool("Attack",false);
    
        }   
        else if (distanciaDelPlayer < RangoAtaque)
        {
            Ataque = true;
            Perse = false;
            agent.Stop();
            
        }
        else if (distanciaDelPlayer > RangoDeteccion)
        {
            animator.SetBool("Run",false);
            Perse = false;
            PerseLenta = true;
        }
    }
    void perseLenta() // perseguimeinto a ritmo moderado cuando el player esta mas lejos de RangoDeteccion
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, Player.transform.position);

        // Beyond RangoDeteccion the zombie walks toward the player at speed 1. Inside it, the run
        // animation and speed 3.5 return, but the destination is not renewed.
        if (distanciaDelPlayer > RangoDeteccion)
        {
            agent.destination = Player.transform.position;

            animator.SetBool("Run",false);
            animator.SetBool("Walk",true);
            agent.speed = 1f;
            print("persecucion Lenta");

            
        }
        else if (distanciaDelPlayer < RangoDeteccion)
        {
            animator.SetBool("Run",true);
            animator.SetBool("Walk",false);
            agent.speed = 3.5f;
        }
        // This check runs whatever the first one chose. Its else branch sets Perse, which
        // FixedUpdate checks before PerseLenta, so the next tick runs persiAlChangito. While the
        // player stays beyond RangoDeteccion, the two methods alternate tick by tick. Inside
        // RangoAtaque, Attack plays without setting Ataque, so PerseLenta stays the running state.
        if (distanciaDelPlayer < RangoAtaque)
        {
            transform.LookAt(Player.transform);
            animator.SetBool("Attack", true);
            animator.SetBool("Run", false);
            print("Atacando al Player Girl");
        }
        else
        {
            animator.SetBool("Attack", false);
            Ataque = false;
            Perse = true;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        vidaEjemplo = GetComponent<VidaEjemplo>();
    }
    void OnDrawGizmos()//rangos de las detecciones que se miran en panel visual
    {
        // Editor gizmos show the detection radius in magenta and the attack radius in red.
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, RangoDeteccion);
       
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, RangoAtaque);
    }


}
