/*
 * Adds player detection and pursuit on top of the MovimientoEnemigoAnimacion patrol, turning the
 * patrol off through its Patrullaje flag while attacking, following or dead. FixedUpdate runs one
 * of search, attack or follow by flag priority, then keeps the agent parked once Muerte is set. A
 * 24-ray sweep switches to attacking. AtacarPlayer and SeguirPlayer then swap by distance, and
 * losing the player past rangoDeteccion returns to scanning.
 */
using UnityEngine;
using UnityEngine.AI;
public class DeteccionPlayer : MonoBehaviour
{
    MovimientoEnemigoAnimacion movimientoEA;
    VidaEjemplo vidaEjemplo;
    public bool siguiendoAlPlayer,atacandoAlPlayer,Muerte;
    public Animator animator;
    GameObject player;
    NavMeshAgent agent;
    public float rangoDeteccion = 20f, rangoAtaque = 15, velocidad = 10f;
    Quaternion anguloInicial = Quaternion.AngleAxis(-60,Vector3.up);
    Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
    public bool buscandoAlPlayer = true;

    private void Update() 
    {
         // Both components are fetched again every frame, before the hitpoint check.
         movimientoEA = GetComponent<MovimientoEnemigoAnimacion>();
         vidaEjemplo = GetComponent<VidaEjemplo>();
         if(vidaEjemplo.hitpoints <= 0)
         {
            buscandoAlPlayer = false;
            atacandoAlPlayer = false;
            siguiendoAlPlayer = false;
            // Death clears the patrol flag so MovimientoEnemigoAnimacion stops steering the agent.
            movimientoEA.Patrullaje = false;
            Muerte = true;
            print("el pj esta morido");
         }
    }

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void FixedUpdate()
    {
        if (buscandoAlPlayer)
        {
            BuscarPlayer();
        }
        else if (atacandoAlPlayer)
        {
            AtacarPlayer();
            // The flag is cleared on every attack or follow tick so the patrol no longer writes
            // agent.destination in its own FixedUpdate.
            movimientoEA.Patrullaje = false;
        }
        else if (siguiendoAlPlayer)
        {
            SeguirPlayer();
            movimientoEA.Patrullaje = false;
        }
        if (Muerte)
        {
            muerte();
        }
    }
    void muerte()
    {
        
       agent.destination = transform.position;
        
    }
 
    void BuscarPlayer()
    {
        RaycastHit rayEnfrente;
        Quaternion anguloActual = transform.rotation * anguloInicial;
        Vector3 eje = anguloActual * Vector3.forward;
        Vector3 posicion = transform.position;

        // The 24 rays fan from -60 to +55 degrees in 5-degree steps, each up to rangoDeteccion
        // long and blocked by the first collider.
        for (int i = 0; i < 24; i++)
        {
            Debug.DrawRay(posicion, eje * rangoDeteccion, Color.blue, 0.05f);
            if (Physics.Raycast(posicion, eje,out rayEnfrente,rangoDeteccion))
            {
                Collider collider = rayEnfrente.collider;
                if (collider.tag == "Player")
                {
                    print("Detecto al player");
                    player = collider.gameObject;
                    animator.SetBool("Run",true);
                    buscandoAlPlayer = false;
                    // With the defaults, rangoAtaque 15 lies inside rangoDeteccion 20. A player
                    // first seen 15 to 20 units away therefore moves from attack to following on
                    // the next tick.
                    atacandoAlPlayer = true;
                }
            }
            eje = stepAngle * eje;
        }
    }
     void AtacarPlayer()
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, player.transform.position);
        if (distanciaDelPlayer < rangoAtaque)
        {
            transform.LookAt(player.transform);
            animator.SetBool("Attack",true);
            animator.SetBool("Run",false);
            print("Atacando al Player");
        }
        else
        {
            atacandoAlPlayer = false;
            siguiendoAlPlayer = true;
        }
    }
    void SeguirPlayer() 
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, player.transform.position);
        // Between the ranges the enemy chases. Inside rangoAtaque it stops and attacks. Beyond
        // rangoDeteccion it gives up and scans again. A distance exactly equal to a range matches
        // no branch.
        if (distanciaDelPlayer > rangoAtaque && distanciaDelPlayer < rangoDeteccion)
        {
           
            agent.Resume();
            agent.destination = player.transform.position;
            animator.SetBool("Run",true);
            animator.SetBool("Attack",false);
    
        }   
        else if (distanciaDelPlayer < rangoAtaque)
        {
            atacandoAlPlayer = true;
            siguiendoAlPlayer = false;
            agent.Stop();
            
        }
        else if (distanciaDelPlayer > rangoDeteccion)
        {
            siguiendoAlPlayer = false;
            // Going back to search does not set Patrullaje again, so the patrol stays off. The
            // agent stays stopped until a later SeguirPlayer calls Resume.
            buscandoAlPlayer = true;
            animator.SetBool("Run",false);
            print("fuera de rango");
            agent.Stop();
             
        }
    }
   void OnDrawGizmos() 
   {
        // Editor gizmos show the detection radius in blue and the attack radius in red.
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position,rangoDeteccion);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position,rangoAtaque);
   }
   
   
}
