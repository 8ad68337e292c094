using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))] //comprobar que esta el componente para que no te de error
public class InfoNavMesh : MonoBehaviour
{
    NavMeshAgent agent;//reproductor de mallas
    public Transform irAPosicion;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // The destination is set once. Moving irAPosicion later does not redirect the agent.
        agent.destination = irAPosicion.position; //determino hasta que posicion se tiene que dirigir
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
