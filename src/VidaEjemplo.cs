using UnityEngine;

/// <summary>
/// Enemy health. On death it lowers the shared wave counter Uno_Spawns.zombiesVivos and asks for a
/// new spawn when the counter reaches zero.
/// </summary>
public class VidaEjemplo : MonoBehaviour
{
    public Animator animator;
    public float hitpoints = 30f;
    public bool Muerto;
    Uno_Spawns spawner;

    void Start()
    {
        spawner = FindObjectOfType<Uno_Spawns>();
     
        
    }

    void DestruirCadaver()
    {
        Destroy(gameObject);
    }
    void FixedUpdate()
    {
        // Muerto makes this run once per enemy, so each death lowers the counter exactly once.
        if (hitpoints <= 0 && Muerto == false)
        {
            Debug.Log(Uno_Spawns.zombiesVivos);
            Uno_Spawns.zombiesVivos = Uno_Spawns.zombiesVivos - 1;
          
            // The check is for exactly 0, so a counter that has already gone below zero never
            // triggers a spawn.
            if(Uno_Spawns.zombiesVivos == 0)
            {
                spawner.Spawn();
            }
            
            animator.SetBool("Muerte",true);
            Muerto = true;
            // The body stays for 10 seconds so the death animation can play.
            Invoke("DestruirCadaver",10);
            

        }
        
    }
    
}
