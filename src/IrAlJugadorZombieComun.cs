/*
 * While IrAJugadorLentaMente is set, walks the NavMeshAgent toward posiciones[index] with the Run
 * animation; BusquedaZombieComun clears the flag when it sees the player. At hitpoints of 1 or
 * below, the walk stops and the agent is held in place.
 */
using UnityEngine;

public class IrAlJugadorZombieComun : MonoBehaviour 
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
		// An empty posiciones array skips movement.
		if (index < posiciones.Length) 
		{
			float dist = Vector3.Distance (transform.position, posiciones [index].position);
			
			if (dist >= agent.stoppingDistance) 
			{
				
				agent.destination = posiciones [index].position;
				
				animator.SetBool ("Run", true);
				
			}
			
			
			
			
			
		}
		
	}
}
