/*
 * Loads the scene whose name is passed in, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioSDificil : MonoBehaviour
{
 public void CambiarEscena(string OleadasD)
 {
  SceneManager.LoadScene(OleadasD); 
 }
}
