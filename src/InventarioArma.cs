using UnityEngine;

/// <summary>
/// Only one of M4 and SKP is active at a time. F2 works only after the Skorpion pickup sets
/// equipadaSKP.
/// </summary>
public class InventarioArma : MonoBehaviour
{
    public GameObject M4;
    public GameObject SKP;
    public bool equipadaSKP = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1)) {

            M4.SetActive(true);
            SKP.SetActive(false);
            print("has equipado la m4");

        }
        if (Input.GetKeyDown(KeyCode.F2) && equipadaSKP){

            
            SKP.SetActive(true);
            M4.SetActive(false);
            print("has equipado la skorpion");
        }
    
    }
    //Las armas que quieras las pones aqui dentro despues pones el equipado de la M4 y si quieres mas se hace igual que la skorpion
   private void OnTriggerEnter(Collider col)
    {
        //El Skorpion tiene de tag Skorpion
       if (col.gameObject.tag == "Skorpion"){
            // The pickup unlocks F2 and equips the Skorpion at once. Destroying the pickup object
            // stops it being collected twice.
            equipadaSKP = true;
            SKP.SetActive(true);
            M4.SetActive(false);
            Destroy(col.gameObject);
        }
    }
}
