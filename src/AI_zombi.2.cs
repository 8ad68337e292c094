/*
 * Runs a zombie's state machine on a NavMeshAgent with the flags Busqueda, Ataque, Perse,
 * PerseLenta and Muerte. FixedUpdate acts on the first set flag in the order search, attack, fast
 * chase, slow chase, then on death. The sweep of rays switches to Ataque when the player is seen.
 * From there, ataque, persiAlChangito and perseLenta hand over to each other by distance against
 * RangoAtaque and RangoDeteccion. Zero or fewer hitpoints on VidaEjemplo clear every flag and set
 * Muerte, so the agent only stays parked.
 */
using UnityEngine;
using UnityEngine.AI;
public class AI_zombi : MonoBehaviour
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
        // The death check runs after muerte, so the new state applies from the following
        // FixedUpdate.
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
        // The agent is held at its current position. The object's removal is handled by
        // VidaEjemplo.
        agent.destination = transform.position;
    }

    void buscarPlayer()
    {
        RaycastHit rayEnfrente;
        Quaternion anguloActual = transform.rotation * anguloInicial;
        Vector3 eje = anguloActual * Vector3.forward;
        Vector3 posicion = transform.position;

        // Ray i points at -60 + 5i degrees from the facing direction, so the 24 rays cover -60 to
        // +55 degrees, each up to RangoDeteccion. A ray reports only the first collider it hits.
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
                    // Detection sets Ataque directly. If the player is not yet within RangoAtaque,
                    // ataque moves to Perse on the next tick.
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
        // In range, the zombie faces the player and plays Attack while keeping Ataque set.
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
        // Default ranges are 2 and 20. At 8 units it runs at 3.5 toward the player; at 1 unit it
        // stops and attacks; past 20 it drops Run and switches to PerseLenta.
        if (distanciaDelPlayer > RangoAtaque && distanciaDelPlayer < RangoDeteccion)
        {

            // Resume restarts an agent halted by the attack-range branch.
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

        // Beyond RangoDeteccion the zombie walks at speed 1 toward the player. Within it, running
        // resumes at 3.5, but the destination is not refreshed here.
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
        // Setting Perse in the else branch makes persiAlChangito run next tick, because Perse is
        // checked first. While the player stays far off, the two methods alternate. Inside
        // RangoAtaque the attack animation plays with PerseLenta still the active state.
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
        // Editor gizmos show the detection radius in yellow and the attack radius in red.
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, RangoDeteccion);
       
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, RangoAtaque);
    }


}
