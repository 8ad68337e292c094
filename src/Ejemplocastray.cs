using UnityEngine;

/// <summary>
/// Shows one black debug ray 10 units long at start. The raycast result is not used.
/// </summary>
public class Ejemplocastray : MonoBehaviour {

	// Use this for initialization
	void Start () {
	Physics.Raycast(transform.position, transform.forward);
	Debug.DrawRay(transform.position, transform.forward*10,Color.black,0.5f);
	
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
