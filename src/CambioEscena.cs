using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioEscena : MonoBehaviour
{
  /// <summary>
  /// escena must name a scene that is in the build settings.
  /// </summary>
  public void CambiarEscena(string escena)
  {
   SceneManager.LoadScene(escena); 
   //lo de SceneManager viene de import
   
  }
}
