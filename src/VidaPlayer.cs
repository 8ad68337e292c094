/*
 * Once hpP reaches 0 or below, hides the player and spawns efectoP at spawnP. Two seconds later it
 * loads the UI scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VidaPlayer : MonoBehaviour
{
    public float hpP = 5;
    public Transform spawnP;
    public GameObject efectoP;
    public bool playerMuerto;
    public void CambiarEscena()
   {
    if (hpP <=0)
        {
            SceneManager.LoadScene("UI");
        }
   }
    // Update is called once per frame
    void Update()
    {
        
        if (hpP <=0 && playerMuerto == false)
        {
            gameObject.SetActive(false);
            Instantiate(efectoP, spawnP.position, spawnP.rotation);
            Invoke("CambiarEscena", 2f);
            // Set so the death sequence runs only once.
            playerMuerto = true;
        }
    }
}
