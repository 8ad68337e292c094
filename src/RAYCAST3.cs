/*
 * Drives two weapon animators from the left mouse button: a click sets M4's Disparo flag, holding
 * the button sets Skorpion's, and each flag is cleared by an Invoke 0.01 seconds later.
 */
using UnityEngine;

public class RAYCAST3 : MonoBehaviour 
{
	public Animator Skorpion;
	public Animator M4;
	

	public float distancia=20;
	public float danio=10;
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{


		if (Input.GetMouseButtonDown(0))
		{
			
			M4.SetBool("Disparo",true);
			
			Invoke("disparo",0.01f);
			
		}

		// GetMouseButton is true on every frame the button is held, so the Skorpion pulse repeats
		// while firing.
		if (Input.GetMouseButton(0))
		{
			
			Skorpion.SetBool("Disparo",true);
			
			Invoke("disparoSkorpion",0.01f);
			
		}





	}
	void disparoSkorpion()
	{
		
		Skorpion.SetBool("Disparo",false);
		
	}

	void disparo()
	{
		
		M4.SetBool("Disparo",false);
		
	}




}
