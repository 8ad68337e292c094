/*
 * Controls a zombie that scans for an object tagged Player with a fan of raycasts, waits, and then
 * alternates between attacking within RangoAtaque and chasing on its NavMeshAgent. FixedUpdate
 * runs the first set flag of Busqueda, Ataque and Perse. Once VidaEjemplo hitpoints reach zero,
 * the flags are cleared, and Muerte pins the agent in place and schedules the object's
 * destruction.
 */
using UnityEngine;

public class AI_ActisDatoCop : MonoBehaviour 
{

	private VidaEjemplo vidaEjemplo;

	public bool Ataque=false;
	public bool Perse=false;
	public bool PerseLenta=false;
	public bool Busqueda=true;


	public bool Muerte;



	public float RangoDeteccion=20;
	public float RangoAtaque=2;

	private GameObject Player;
	private UnityEngine.AI.NavMeshAgent agent;







	public Animator animator;



	void FixedUpdate()
	{

		if (Busqueda) 
		{
			buscarPlayer ();
		}

		else if (Ataque) 
		{

			ataque ();
			

		}

		else if (Perse) 
		{
			persiAlChangito ();

		}
	

		if (Muerte) 
		{
			muerte ();


		}


		// This is checked after the dispatch, so death handling starts on the physics step after
		// hitpoints reach zero.
		if (vidaEjemplo.hitpoints <= 0) 
		{
			Busqueda=false;
			Ataque=false;
			Perse=false;
			Muerte=true;
			

		}


	

		





	}

	void muerte()
	{

		agent.destination=transform.position;
		// muerte runs every physics step while Muerte is set, so a Desa call is queued each time;
		// the first one to fire, 20 seconds after death, destroys the object.
		Invoke ("Desa",20);

		

	}

	void Desa()
	{
		Destroy(gameObject);


	}


	void buscarPlayer()
	{

		RaycastHit hit;
		
		Quaternion angleStep = transform.rotation * anguloInicial;
		
		Vector3 direccion = angleStep * Vector3.forward;
		
		
		Vector3 current = transform.position;
		
		
		for (int i = 0; i < 24; i++) 
		{
			
			
			Debug.DrawRay (current, direccion * RangoDeteccion, Color.magenta,0.05f);
			
			if (Physics.Raycast (current, direccion, out hit, RangoDeteccion)) 
			{
				Collider hitbe = hit.collider;
				
				
				
				if (hitbe.tag == "Player") 
				{
					
					Player=hitbe.gameObject;

					// Raising the range to 200 widens the chase band in persiAlChangito, for
					// example from 2–20 to 2–200.
					RangoDeteccion = 200;


					
					print ("la zombi chica encontro a su kokoro");

					// For the 2.2 seconds until Espera sets Ataque, no behaviour flag is set, so
					// the zombie stays put with the Run flag on.
					Invoke("Espera",2.2f);
					
					animator.SetBool ("Run", true);
					Busqueda = false;

					
				}
			}
			
			
			direccion = stepAngle * direccion;
		
		}

	}


	Quaternion anguloInicial = Quaternion.AngleAxis (-60, Vector3.up);
	Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
	
	void Espera()
	{

		Ataque = true;

	}
	
	void ataque()
	{


		float dist = Vector3.Distance (transform.position, Player.transform.position);

		if (dist < RangoAtaque) 
		{

			transform.LookAt(Player.transform);

			animator.SetBool ("Attack", true);
			animator.SetBool ("Run", false);

			print ("Atacando al Player Girl");


		}

		else 
		{
			animator.SetBool("Attack",false);
			Ataque=false;
			Perse=true;
		}


	}
	void persiAlChangito()
	{

		float dist = Vector3.Distance (transform.position, Player.transform.position);

		if (dist > RangoAtaque && dist < RangoDeteccion) 
		{
			
			agent.Resume ();
			
			agent.destination = Player.transform.position;

			agent.speed=3.5f;

			
			animator.SetBool ("Run", true);
			animator.SetBool ("Attack", false);
			
		} 
		
		else if (dist < RangoAtaque) 
		{
			Ataque=true;

			Perse=false;

			agent.Stop ();
		} 
		
		else if (dist > RangoDeteccion) 
		{

			// Beyond the range the zombie drops Perse, sets PerseLenta and heads for the player's
			// current position.
			animator.SetBool("Run",false);
			Perse=false;
			PerseLenta=true;

			agent.destination=Player.transform.position;

		}



	}
	
	
	void Start()
	{

		
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		vidaEjemplo = GetComponent<VidaEjemplo> ();



	}

	void OnDrawGizmos()
	{
		
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireSphere (transform.position, RangoDeteccion);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, RangoAtaque);
		
	}
}
