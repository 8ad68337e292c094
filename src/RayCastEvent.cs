/*
 * Fires a hitscan shot each time CastRayos is called. A physics ray along this object's forward
 * axis subtracts danio from any VidaEjemplo on the hit object or its parents. The hit also plays
 * the Ametralladora clip through the main camera's AudioSource and shows Mira for 0.2 seconds. A
 * miss has no effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RayCastEvent : MonoBehaviour
{
    public Transform Spawns;
    public AudioClip Ametralladora;
    public AudioSource audioSource;
    public GameObject Efecto;
    public Transform EfectoSpawn;
    public GameObject Mira;
    public float distancia = 20f;
    public float danio =10f;

    void Start(){
        // Overrides the Inspector value, so the main camera must have an AudioSource.
        audioSource = Camera.main.GetComponent<AudioSource>();
    }

    public void CastRayos()
    {
        
        // Visible for one second in the Scene view. Distancia sets only this line's length, not
        // the raycast's reach.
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
            
            
            
            //si tienes sonido 
             audioSource.clip = Ametralladora;
             audioSource.Play();
             mira();
            print("disparando");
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
