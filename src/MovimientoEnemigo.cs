using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovimientoEnemigo : MonoBehaviour
{
    public Transform[] posiciones;
    public Animator animator;
    private int index = 0;
    public bool caminando = true;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Caminar());
    }
    /// <summary>
    /// Visits waypoints in order and wraps back to the first after the last. Needs at least one
    /// waypoint.
    /// </summary>
    IEnumerator Caminar()
    {
     while(caminando){
         float distancia = Vector3.Distance(transform.position, posiciones[index].position);
        // 0.1 is the arrival tolerance. Arriving advances index in the same frame, but the wrap back
        // to the first waits for the frame's end. Speed is 1 unit per second.
        if (distancia> 0.1f)
        {
            transform.position = Vector3.MoveTowards(transform.position, posiciones[index].position, 1.0f * Time.deltaTime);
            transform.LookAt(posiciones[index]);
            yield return new WaitForEndOfFrame();
        }
        else
        {
            if (index < posiciones.Length -1)
            {
            index++;
            }
            else
            {
                index = 0;            
                yield return new WaitForEndOfFrame();
            }

        }
     }
    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
