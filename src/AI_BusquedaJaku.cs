/*
 * Drives an enemy through a scan, a wait, then attack and chase on a NavMeshAgent, with the flags
 * busqueda, Ataque, Perse and Muerte as its state. FixedUpdate runs only the first of search,
 * attack or chase whose flag is set, so the order of the checks sets the priority. A raycast sweep
 * finds the player, and Mid delays the first Atacar by 4 seconds. After that, Atacar and Perseguir
 * pass control between them by distance. Update reads the VidaEjemplo hitpoints and, at zero or
 * below, clears the other flags and sets Muerte.
 */
using UnityEngine;
using UnityEngine.AI;
public class AI_BusquedaJaku : MonoBehaviour
{   
    public bool Ataque;
    public bool Perse;
    public bool Muerte;
    VidaEjemplo vidaEjemplo;
    NavMeshAgent agent;
    public Animator animator;
    GameObject Player;
    public float rangoDeteccion = 30f;
    public float RangoAtaque = 2f;
    public  bool busqueda = true;
    /// <summary>
    /// The sweep starts at -60 degrees about the up axis, relative to the facing direction.
    /// StepAngle turns each later ray 5 degrees further.
    /// </summary>
    Quaternion anguloInicial = Quaternion.AngleAxis(-60, Vector3.up);
    Quaternion StepAngle = Quaternion.AngleAxis(5, Vector3.up);

    private void FixedUpdate()
    {
        if(busqueda)
        {
            BuscarPlayer();
        }
        else if (Ataque)
        {
            Atacar();
        }
        else if (Perse)
        {
            Perseguir();
        }
        if(Muerte)
        {
            muerte();
        }
    }
    private void Update()
    {
        // hitpoints belongs to VidaEjemplo. Once it is zero or below, only the Muerte branch of
        // FixedUpdate still does anything.
        if(vidaEjemplo.hitpoints <= 0)
        {
            busqueda = false;
            Ataque = false;
            Perse = false;
            Muerte = true;
        }
    }
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        vidaEjemplo = GetComponent<VidaEjemplo>();
    }
    void muerte()
    {
        // Setting the destination to the current position holds the agent in place. Desa destroys
        // the object 20 seconds after the Invoke.
        agent.destination = transform.position;
        Invoke("Desa", 20);
    }
    void BuscarPlayer()
    {
        RaycastHit rayEnfrente;
        Quaternion anguloActual = transform.rotation * anguloInicial;
        Vector3 eje = anguloActual * Vector3.forward;
        Vector3 posicion = transform.position;

        // The 24 rays point at -60, -55 and so on up to +55 degrees, since ray 23 is -60 + 23×5.
        // Each ray reaches at most rangoDeteccion, and it stops at the first collider, so a wall
        // hides the player.
        for (int i = 0; i < 24; i++)
        {
            Debug.DrawRay(posicion, eje * rangoDeteccion, Color.black, 0.05f);
            if (Physics.Raycast(posicion, eje, out rayEnfrente, rangoDeteccion))
            {
                Collider collider = rayEnfrente.collider;
                if (collider.tag == "Player")
                {
                    Player = collider.gameObject;
                    animator.SetBool("Walk", true);
                    print("JAKU detecto Al PJ");
                    // Clearing busqueda while no other flag is set leaves FixedUpdate idle until
                    // the Invoke in Mid runs Atacar.
                    busqueda = false;
                    Mid();
                }
            }

            eje = StepAngle * eje;
        }
    }
    void Desa()
    {
        Destroy(gameObject);
    }
   
    void Mid()
    {
        Invoke("Atacar",4f);
    }
    void Atacar()
    {
        // Within RangoAtaque the enemy faces the player, plays Attack and keeps Ataque set, so
        // FixedUpdate repeats this check. Otherwise it sets Perse and hands over to Perseguir.
        float distanciaDelPlayer = Vector3.Distance(transform.position, Player.transform.position);
        if(distanciaDelPlayer < RangoAtaque)
        {
            transform.LookAt(Player.transform);
            animator.SetBool("Attack", true);
            animator.SetBool("Walk", false);
            Ataque = true;
            print("Atacando al Player JAKU");
        }
        else
        {
            animator.SetBool("Attack", false);
            Ataque = false;
            Perse = true;

        } 
    }
    void Perseguir()
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, Player.transform.position);
        // There are three distance bands. Between the two ranges the enemy chases. Inside
        // RangoAtaque it stops and switches to Ataque. Beyond rangoDeteccion it stops but keeps
        // Perse, so chasing resumes once the player is back in range. A distance exactly equal to
        // either range matches no branch.
        if (distanciaDelPlayer > RangoAtaque && distanciaDelPlayer < rangoDeteccion)
        {

            // Resume is needed because both stop branches halt the agent.
            agent.Resume();
            agent.destination = Player.transform.position;
            animator.SetBool("Walk", true);
            animator.SetBool("Attack",false);
            animator.SetBool("Idle",false);
        }
        
        else if (distanciaDelPlayer < RangoAtaque )
        {
            Ataque = true;
            Perse = false;
            agent.Stop(); 
        }
        else if 
        (distanciaDelPlayer > rangoDeteccion)
        {
            agent.destination = Player.transform.position;
            animator.SetBool("Walk", true);
            print("fuera de rango");
            agent.Stop();
             
        }
    }
    void OnDrawGizmos()
    {
        // Editor gizmos show the detection radius in black and the attack radius in red.
        Gizmos.color = Color.black;
        Gizmos.DrawWireSphere(transform.position, rangoDeteccion);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, RangoAtaque);
    }
}
