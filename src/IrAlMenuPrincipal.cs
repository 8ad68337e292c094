using UnityEngine;

/// <summary>
/// Hold Escape to count down from tiempo_start. Once it reaches tiempo_finalizado, scene Escena
/// loads. Releasing Escape hides the button and resets the count to 5.
/// </summary>
public class IrAlMenuPrincipal : MonoBehaviour {


	public GameObject Boton;
	public float tiempo_start;
	public float tiempo_finalizado;
	public bool activo;
	public bool Desactivo;


	public string Escena;
	public UnityEngine.UI.Text Texto;

	// Use this for initialization
	void Start () 
	{


	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (activo == true) 
		{
			Boton.SetActive (true);
			// The countdown only runs while activo is true. The text shows the whole seconds left,
			// truncated, so 4.7 shows as 4.
			tiempo_start -= Time.deltaTime;
			Texto.text = "Saliendo En:" + ((int)tiempo_start).ToString ();

		}

		if (Desactivo == true) 
		{

			Boton.SetActive (false);
			// While idle, the timer is pinned at 5, so each new hold starts from 5 seconds.
			tiempo_start = 5;
		}


		// This check runs every frame whatever the state. If tiempo_finalizado is 5 or more, the
		// scene loads as soon as the component is idle.
		if (tiempo_start <= tiempo_finalizado) 
		{

			Application.LoadLevel (Escena);
		
		}

		//seqencia para salir 
		//se presiona escape y se activa el boton
		if (Input.GetKey(KeyCode.Escape) && Desactivo == true) 
		{
			//el boton se activa 
			activo=true;
			//el botoncito sale ded la tecla y se apaga 
			Desactivo=false;

		}


		//cuando se deja de apretar la tecla escape vuelve el mensaje de salir al principio
		//y se vuelve a prepara el botoncito
		if (Input.GetKeyUp (KeyCode.Escape) && activo == true) 
		{
			//se desactiva el boton 
			Desactivo=true;
			//se desactiva
            activo=false;

		}


		
		
	}

}
