/*
 * Walks the agent at speed 1 toward a waypoint while IrAJugadorLentaMente is set. AI_GirlBoss
 * toggles that flag, and hitpoints of 1 or less clear it and park the agent.
 */
using UnityEngine;
using UnityEngine.AI;
public class IrAjugador : MonoBehaviour
{
    NavMeshAgent agent;
    VidaEjemplo vidaEjemplo;
    public Transform[] posiciones;
    int index;
    public bool IrAJugadorLentaMente = true;
    
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        vidaEjemplo = GetComponent<VidaEjemplo>();
    }

    void FixedUpdate()
    {
        if(IrAJugadorLentaMente)
        {
            IrA();
        }
        if(vidaEjemplo.hitpoints <= 1)
        {
            IrAJugadorLentaMente = false;
            agent.destination = transform.position;
        }
    }
    void IrA()
    {
        // Nothing here changes index, so it stays 0 and the target is posiciones[0]. An empty
        // array gives no movement.
        if(index < posiciones.Length)
        {
            float distancia = Vector3.Distance(transform.position, posiciones[index].position);
            if(distancia >= agent.stoppingDistance)
            {
                agent.destination = posiciones[index].position;
                agent.speed = 1f;
    
            }
        }
    }
   
}
