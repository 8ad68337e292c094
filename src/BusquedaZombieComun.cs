/*
 * Runs a zombie's search, attack and chase states on a NavMeshAgent, working with
 * IrAlJugadorZombieComun on the same object. That component walks the zombie toward set positions
 * until this one sees the player and turns it off. FixedUpdate runs the first set flag among
 * buscandoAlPlayer, atacandoAlPlayer and siguiendoAlPlayer. At zero hitpoints, Update and muerte
 * clear every flag, Grito included, and keep the agent at its own position.
 */
using UnityEngine;

public class BusquedaZombieComun : MonoBehaviour 
{

	private VidaEjemplo vidaEjemplo;
	private IrAlJugadorZombieComun irA;

	public float rangoDeteccion = 20f;
	public float rangoAtaque = 2f;
	public float velocidad = 10f;
	public bool siguiendoAlPlayer;
	public bool atacandoAlPlayer;
	public bool Muerte;
	public bool Grito;

	public Animator animator;

	public bool buscandoAlPlayer = true;


	private GameObject player;

	private Quaternion anguloInicial = Quaternion.AngleAxis(-60, Vector3.up);
	private Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	private UnityEngine.AI.NavMeshAgent agent;//Componente agent

	void Update () 
	{
		// Needs VidaEjemplo and IrAlJugadorZombieComun on the same object; both are fetched again
		// each frame.
		irA = GetComponent<IrAlJugadorZombieComun> ();
		vidaEjemplo = GetComponent<VidaEjemplo> ();

		if (vidaEjemplo.hitpoints <= 0) 
		{
			buscandoAlPlayer = false;
			agent.destination=transform.position;
			atacandoAlPlayer = false;
			siguiendoAlPlayer = false;
			Grito=false;

			Muerte = true;

			print ("el pj esta morido");

		}

	}
	
	// Use this for initialization
	void Start () 
	{
		
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		irA = GetComponent<IrAlJugadorZombieComun> ();
		
	}
	
	void FixedUpdate () 
	{
		if(buscandoAlPlayer)
		{
			BuscarPlayer ();
		}
		else if(atacandoAlPlayer)
		{
			AtacarPlayer();
		}
		else if(siguiendoAlPlayer)
		{
			SeguirPlayer ();
		}
		
		if (Muerte) 
		{
			muerte ();
			

		}
	}


	void muerte()
	{
		
		agent.destination=transform.position;
		
		buscandoAlPlayer = false;
		atacandoAlPlayer = false;
		siguiendoAlPlayer = false;
		Grito=false;

		
	}

	
	void BuscarPlayer()
	{
		
		RaycastHit hit;
		
		Quaternion angleStep = transform.rotation*anguloInicial;
		Vector3 direccion = angleStep * Vector3.forward;
		Vector3 pos = transform.position;
		
		for (int i = 0; i < 24; i++)
		{
			
			
			Debug.DrawRay(pos, direccion * rangoDeteccion, Color.blue,0.05f);
			
			if (Physics.Raycast (pos, direccion, out hit, rangoDeteccion)) 
			{
				
				Collider hitbe = hit.collider;
				
				if (hitbe.tag == "Player") 
				{
					print("Detecto al player");

					// The range stays at 200 after the first sighting, so with the default attack
					// range the chase band becomes 2 to 200, and later sweeps cast 200-unit rays.
					rangoDeteccion=200;

					player=hitbe.gameObject;
					// Turns off the slow walk toward set positions, so that only this component
					// sets the agent's destination from here on.
					irA.IrAJugadorLentaMente=false;

					animator.SetBool("Run",true);

					buscandoAlPlayer=false;
					atacandoAlPlayer=true;

					
					
				}
				
			}
			direccion = stepAngle * direccion;
			
		}
		
	}
	void AtacarPlayer()
	{
		
		
		float dist =Vector3.Distance(transform.position,player.transform.position);
		
		
		if(dist < rangoAtaque)
		{
			transform.LookAt(player.transform);
			
			animator.SetBool("Attack",true);
			animator.SetBool("Run",false);
			
			print("Atacando al Player");
			
		}
		else
		{
			atacandoAlPlayer=false;
			siguiendoAlPlayer=true;
			Grito=false;
		}
		
		
	}
	void SeguirPlayer()
	{
		
		float dist =Vector3.Distance(transform.position,player.transform.position);
		
		// Each chasing step sets the speed to 3 and refreshes the destination to the player's
		// current position.
		if(dist>rangoAtaque && dist<rangoDeteccion)
		{
			agent.Resume();
			
			agent.speed=3f;
			
			agent.destination=player.transform.position;
			siguiendoAlPlayer=true;
			
			animator.SetBool("Run",true);
			animator.SetBool("Attack",false);
			
		}
		
		else if(dist < rangoAtaque)
		{
			atacandoAlPlayer=true;
			siguiendoAlPlayer=false;
			
			
			
			agent.Stop();
			
		}
		
		else if(dist >rangoDeteccion)
		{
			// Back in search, the sweep uses the enlarged range, and IrAlJugadorZombieComun stays
			// off because nothing here sets its flag again.
			atacandoAlPlayer=false;
			siguiendoAlPlayer=false;
			buscandoAlPlayer=true;
			Grito=false;
			
			
			print("GIRLS Fuera de rango segui al PJ");

			agent.Stop();
			
		}
		
		
		
	}
	void OnDrawGizmos()
	{
		
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere (transform.position, rangoDeteccion);
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, rangoAtaque);
		
		
	}
}
