using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Player health. It darkens the overlay as Hp drops and loads the main menu at zero or below.
/// </summary>
public class Vida : MonoBehaviour
{
    public CanvasGroup overlay;
    public float Hp = 100f;
    public float HPInicial = 100f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Example: with Hp 25 and HPInicial 100, porcentaje is 25 and alpha is 0.75. HPInicial
        // must not be zero.
        float porcentaje = Hp * 100 / HPInicial;
        overlay.alpha = 1-(porcentaje/100);
        // This runs every frame while Hp is zero or below, so LoadScene can be requested more than
        // once before the scene changes.
        if (Hp <= 0)
        {
            print("has Muerto");
            CambiarScena();
        }
    }
    void CambiarScena()
    {
        SceneManager.LoadScene("UI_Principal");
        
    }
   
}
