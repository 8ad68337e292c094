/*
 * Patrols waypoints in a loop at speed 1 with the Run animation while Patrullaje is set.
 * DeteccionPlayer clears that flag to take over movement.
 */
using UnityEngine;
using UnityEngine.AI;
public class MovimientoEnemigoAnimacion : MonoBehaviour
{
    Animator  animator;
    NavMeshAgent agent;
    public Transform[] posiciones;
    int index;
    public bool Patrullaje = true;
    
    void Start()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
    }

    void FixedUpdate()
    {
        if(Patrullaje)
        {
            patrullaje();
        }
    }
    void patrullaje()
    {
        if(index < posiciones.Length)
        {
            float distancia = Vector3.Distance(transform.position, posiciones[index].position);
            if(distancia >= agent.stoppingDistance)
            {
                agent.destination = posiciones[index].position;
                agent.speed = 1f;
                animator.SetBool("Run",true);
                
            }
            else
            {
                // Within stoppingDistance the next waypoint becomes the target on the following
                // tick. Past the last waypoint, index wraps: with three waypoints it goes 0, 1, 2,
                // then 3 resets to 0.
                index++;
            }
        }
        else
        {
            index = 0;
        }
    }
   
}
