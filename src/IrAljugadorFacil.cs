/*
 * While IrAJugadorLentaMente is set, walks the NavMeshAgent at speed 1 toward posiciones[index]
 * with the Walk animation, and holds it in place once VidaEjemplo hitpoints fall to 1 or below.
 */
using UnityEngine;

public class IrAljugadorFacil : MonoBehaviour 
{


	private UnityEngine.AI.NavMeshAgent agent;
	
	private VidaEjemplo vidaEjemplo;

	public Animator animator;


	public Transform [] posiciones;
	private int index;

		public bool IrAJugadorLentaMente=true;
	
	
	// Use this for initialization
	void Start ()
	{
		
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		
		vidaEjemplo = GetComponent<VidaEjemplo> ();
		
		
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if (IrAJugadorLentaMente) {
			
			IrA ();

			
		}

		if (vidaEjemplo.hitpoints <= 1) {
			IrAJugadorLentaMente=false;
			agent.destination=transform.position;
			
		}


	}
	
	void IrA()
	{
	if (index < posiciones.Length) 
		{
			float dist = Vector3.Distance (transform.position, posiciones [index].position);
			
			// Within the agent's stopping distance, the destination, animation and speed are left
			// as they are.
			if (dist >= agent.stoppingDistance) 
			{
				
				agent.destination = posiciones [index].position;
				
				animator.SetBool ("Walk", true);

				agent.speed=1f;
				
			}




		}

	}
}
