/*
 * Fires a hitscan shot each time CastRayos is called. A physics ray along this object's forward
 * axis damages any VidaEjemplo on the hit object or its parents. The hit also flashes the Mira
 * object for 0.2 seconds and plays the SKP clip through the main camera's AudioSource. A miss does
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CastEventSKP : MonoBehaviour
{
    public Transform Spawns;
    public AudioClip AmetralladoraSKP;
    public AudioSource audioSource;
    public GameObject Mira;
    public float distancia = 20f;
    public float danio =10f;
    void Start(){
        // This replaces any AudioSource set in the Inspector, so the main camera must carry one.
        audioSource = Camera.main.GetComponent<AudioSource>();

    }

    public void CastRayos()
    {
        
        Debug.DrawRay(Spawns.position, Spawns.forward * distancia, Color.green, 1f);

        RaycastHit hit;

       if( Physics.Raycast(transform.position, transform.forward, out hit))
        {
            print(hit.collider);
           VidaEjemplo vida = hit.collider.gameObject.GetComponentInParent<VidaEjemplo>();
           if (vida !=null)
            {
                vida.hitpoints -= danio;
            }
            mira();
            print("disparando");
            //si tienes sonido 
             audioSource.clip = AmetralladoraSKP;
             audioSource.Play();

        }
    }
  
     IEnumerator timer(){
        yield return new WaitForSeconds(0.2f); 
        Mira.SetActive(false);
    }

    void mira(){
        Mira.SetActive(true);
        StartCoroutine(timer());
        StopCoroutine(timer());
    }
}
