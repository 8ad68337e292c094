using UnityEngine;

/// <summary>
/// Draws a green debug ray distancia long at start. The cast itself is limited to 20 and its result
/// is ignored.
/// </summary>
public class RAYCAST2 : MonoBehaviour {

	public float distancia;

	// Use this for initialization
	void Start () {
		//dibuja tu rayo
		//direccion tu rayo
		//longitud del rayo

		Physics.Raycast(transform.position, transform.forward,20f);

		Debug.DrawRay (transform.position, transform.forward*distancia,Color.green,1);

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
