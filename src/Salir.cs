/*
 * Loads the scene named UI_Principal through SceneManager when SalirAlMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Salir : MonoBehaviour {

	public void SalirAlMenu(string UI_Principal)
	{

		SceneManager.LoadScene ("UI_Principal");
	}
}
