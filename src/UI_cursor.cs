/*
 * On each frame while bloquearCursor is set, frees the mouse cursor from any lock, makes it
 * visible and logs the call.
 */
using UnityEngine;

public class UI_cursor : MonoBehaviour {


	public bool bloquearCursor = true;
	private bool cursorBloqueado = true;

	void Update () {
		if (bloquearCursor) {
			DetectarBloqueoDelMouse ();
		}

			

	
	}

		void DetectarBloqueoDelMouse() 
	{
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		print ("se cumple la funcion");
	}
}
