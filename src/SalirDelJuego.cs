using UnityEngine;

/// <summary>
/// Application.Quit has no effect in the editor. It only closes a built player.
/// </summary>
public class SalirDelJuego : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void Salir()
	{

		Application.Quit ();
	}
}
