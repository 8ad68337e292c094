/*
 * Loads the scene whose name is passed to CambiarEscena, for example from a UI button event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cambioSIntermedio : MonoBehaviour {

	public void CambiarEscena(string OleadasI)
	{
		SceneManager.LoadScene(OleadasI);
	}
}
