/*
 * Drives a zombie on a NavMeshAgent through three states held in bools: searching with a 24-ray
 * sweep for an object tagged Player, attacking inside rangoAtaque, and chasing between rangoAtaque
 * and rangoDeteccion. The Run and Attack animator flags follow each change. FixedUpdate runs only
 * the first state that is set, checking searching, then attacking, then chasing. When VidaEjemplo
 * hitpoints reach zero or below, Update turns the states off and sets Muerte, after which the
 * agent is held at its own position on each physics step.
 */
using UnityEngine;

public class AI_Zombi : MonoBehaviour 
{
	private VidaEjemplo vidaEjemplo;

	
	public float rangoDeteccion = 20f;
	public float rangoAtaque = 2f;
	public float velocidad = 10f;
	public bool siguiendoAlPlayer;
	public bool atacandoAlPlayer;
	public bool Muerte;
	
	public Animator animator;
	
	public bool buscandoAlPlayer = true;
	
	
	private GameObject player;
	
	/// <summary>
	/// Rays start at -60 degrees from the facing and advance 5 degrees each, so the last of the 24
	/// rays points at +55 degrees.
	/// </summary>
	private Quaternion anguloInicial = Quaternion.AngleAxis(-60, Vector3.up);
	private Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	private UnityEngine.AI.NavMeshAgent agent;//Componente agent
	
	void Update () 
	{
		vidaEjemplo = GetComponent<VidaEjemplo> ();
		
		if (vidaEjemplo.hitpoints <= 0) 
		{
			buscandoAlPlayer = false;
			atacandoAlPlayer = false;
			siguiendoAlPlayer = false;
			
			Muerte = true;
			
			print ("el pj esta morido");
			
		}
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		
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
				
				// On a hit, the player reference is stored and the state goes straight to attack;
				// AtacarPlayer then falls back to chasing if the player is out of reach.
				if (hitbe.tag == "Player") 
				{
					print("Detecto al player");
					
					player=hitbe.gameObject;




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
		}
		
		
	}
	void SeguirPlayer()
	{
		
		float dist =Vector3.Distance(transform.position,player.transform.position);
		
		if(dist>rangoAtaque && dist<rangoDeteccion)
		{
			agent.Resume();
			
			agent.destination=player.transform.position;
			
			
			animator.SetBool("Run",true);
			animator.SetBool("Attack",false);
			
		}
		
		else if(dist < rangoAtaque)
		{
			atacandoAlPlayer=true;
			siguiendoAlPlayer=false;
			
			
			
			// Because the agent is stopped here, the chase branch calls Resume before setting a
			// new destination.
			agent.Stop();
			
		}
		
		else if(dist >rangoDeteccion)
		{

			siguiendoAlPlayer=false;
			buscandoAlPlayer=true;
			
			animator.SetBool ("Run",false);
			print("fuera de rango");
			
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
