/*
 * Replaces the current scene with the scene named by the given string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioSExperto : MonoBehaviour
{
 public void CambiarEscena(string OleadasE)
 {
  SceneManager.LoadScene(OleadasE); 
 }
}
