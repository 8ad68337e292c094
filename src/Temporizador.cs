using UnityEngine;

/// <summary>
/// Counts up from Tiempo_Start and loads escena once Tiempo_End is reached. With a start of 0 and
/// an end of 3, the load happens after about 3 seconds and repeats every frame after that.
/// </summary>
public class Temporizador : MonoBehaviour 
{
	public float Tiempo_Start;
	public float Tiempo_End;
	public string escena;


	void Update () 
	{
		//tiempo_End esta libre para que queda en cualquier tiempo , aunque deberia ser con 0
		//escriban escena si necesita que el tiempo termine para activar qualquir otra cosa
		//es el tiempo_Start el que hace la activacion de la escena puesto que es un valor dentro del (if)
		Tiempo_Start += Time.deltaTime;
		if (Tiempo_Start >= Tiempo_End) 
		{
			//codigo para que cargue la escena 
			Application.LoadLevel(escena);
		}
	}
}
