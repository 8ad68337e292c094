/*
 * Runs a boss enemy that scans for the player, screams, then chases and attacks on a NavMeshAgent.
 * It shares movement with IrAjugador through that component's IrAJugadorLentaMente flag.
 * FixedUpdate runs one of search, attack or follow in that priority, then handles death and scream
 * on their own. On detection the boss raises rangoDeteccion to 200, stops the IrAjugador walk and
 * sets Grito. grito then clears the search flag and uses Invoke to start SeguirPlayer after 2
 * seconds and to clear Grito after 5. If the player gets past rangoDeteccion, movement goes back
 * to IrAjugador.
 */
using UnityEngine;
using UnityEngine.AI;
public class AI_GirlBoss : MonoBehaviour
{
    VidaEjemplo vidaEjemplo;
    IrAjugador irAjugador;
    AudioSource audioSource;
    public bool siguiendoAlPlayer, atacandoAlPlayer, Muerte, Grito;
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
         irAjugador = GetComponent<IrAjugador>();
         vidaEjemplo = GetComponent<VidaEjemplo>();
         if(vidaEjemplo.hitpoints <= 0)
         {
            buscandoAlPlayer = false;
            // On death the agent is parked at its own position and every other flag is cleared, so
            // only muerte keeps running in FixedUpdate.
            agent.destination = transform.position;
            atacandoAlPlayer = false;
            siguiendoAlPlayer = false;
            Grito=false;
            Muerte = true;
            print("el pj esta morido");
         }
    }

    void Start()
    {
        audioSource = Camera.main.GetComponent<AudioSource>();
        agent = GetComponent<NavMeshAgent>();
        irAjugador = GetComponent<IrAjugador>();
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
          
        }
        else if (siguiendoAlPlayer)
        {
            SeguirPlayer();
            
        }
        // Death and scream are checked after the state chain and independently of it, so grito can
        // run in the same tick as SeguirPlayer.
        if (Muerte)
        {
            muerte();
        }
        if(Grito)
        {
            grito();
        }
    }
    void muerte()
    {
       
       agent.destination = transform.position;
       buscandoAlPlayer = false;
       atacandoAlPlayer = false;
       siguiendoAlPlayer = false;
       Grito =false;

        
    }
    void grito()
    {
        animator.SetBool("Scream", true);
        // While Grito is set, this runs every tick after the chase step and pins the destination
        // to the current position. The boss therefore stays put until Stap clears Grito.
        agent.destination = transform.position;
        // After grito no state flag is set, so the FixedUpdate chain stays idle until this Invoke
        // calls SeguirPlayer.
        Invoke("SeguirPlayer",2);
        Invoke("Stap",5);
        buscandoAlPlayer = false; 
    }
    void Stap()
    {
        Grito=false;
    }
 
    void BuscarPlayer()
    {
        RaycastHit rayEnfrente;
        Quaternion anguloActual = transform.rotation * anguloInicial;
        Vector3 eje = anguloActual * Vector3.forward;
        Vector3 posicion = transform.position;

        for (int i = 0; i < 24; i++)
        {
            Debug.DrawRay(posicion, eje * rangoDeteccion, Color.blue, 0.05f);
            if (Physics.Raycast(posicion, eje,out rayEnfrente,rangoDeteccion))
            {
                Collider collider = rayEnfrente.collider;
                if (collider.tag == "Player")
                {
                    print("Detecto al player");
                    // The range jumps from 20 to 200, so SeguirPlayer keeps chasing far beyond the
                    // first sighting. The loop leaves buscandoAlPlayer set; grito clears it later
                    // in the same FixedUpdate, because Grito is checked after the search.
                    rangoDeteccion = 200f;
                    player = collider.gameObject;
                    irAjugador.IrAJugadorLentaMente = false;
                    animator.SetBool("Run",true);
                    Grito = true;            
                }
            }
            eje = stepAngle * eje;
        }
    }
     void AtacarPlayer()
    {
        // In range, the boss faces the player and plays Attack with Run and Scream off. Out of
        // range, it switches to following and drops Grito.
        float distanciaDelPlayer = Vector3.Distance(transform.position, player.transform.position);
        if (distanciaDelPlayer < rangoAtaque)
        {
            transform.LookAt(player.transform);
            animator.SetBool("Attack",true);
            animator.SetBool("Run",false);
            animator.SetBool("Scream",false);
            print("Atacando al Player");
        }
        else
        {
            atacandoAlPlayer = false;
            siguiendoAlPlayer = true;
            Grito = false;
            
        }
    }
    void SeguirPlayer() 
    {
        float distanciaDelPlayer = Vector3.Distance(transform.position, player.transform.position);
        if (distanciaDelPlayer > rangoAtaque && distanciaDelPlayer < rangoDeteccion)
        {
           
            agent.Resume();
            // Chase speed is fixed at 3, regardless of velocidad.
            agent.speed = 3f;
            agent.destination = player.transform.position;
            // Setting the flag here matters when SeguirPlayer is reached by the Invoke from grito,
            // because no state flag is set then. It makes FixedUpdate keep calling this method.
            siguiendoAlPlayer = true;
            animator.SetBool("Run",true);
            animator.SetBool("Attack",false);
            animator.SetBool("Scream",false);
    
        }   
        else if (distanciaDelPlayer < rangoAtaque)
        {
            atacandoAlPlayer = true;
            siguiendoAlPlayer = false;       
            agent.Stop();
        }
        else if (distanciaDelPlayer > rangoDeteccion)
        {
            // Beyond rangoDeteccion (200 after detection), the boss hands movement back to
            // IrAjugador's slow walk and clears all its own flags. buscandoAlPlayer stays false,
            // so it never scans again.
            irAjugador.IrAJugadorLentaMente = true;
            atacandoAlPlayer = false;
            siguiendoAlPlayer = false;
            Grito=false;
            print("GIRLS Fuera de rango segui al PJ");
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
