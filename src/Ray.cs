using UnityEngine;

/// <summary>
/// Picks up a key when the left click lands on it. Each matching tag sets its public flag to true
/// and destroys the hit object, so a key can be taken once.
/// </summary>
public class Ray : MonoBehaviour 
{
	//desde que distancia queremos detectar con el rayo the duelo
	public float distancia;
	public bool Llave1;
	public bool Llave2;
	public bool Llave3;

	private GameObject llave1;
	private GameObject llave2;
	private GameObject llave3;

	// Use this for initialization
	void Start () 
	{
		


	}
	
	// Update is called once per frame
	void Update () 
	{
		//se presiono el boton izquierdo¿?
		if (Input.GetMouseButtonDown(0))
		{

			// The debug ray lasts 1 second in the Scene view. Its length comes from distancia, but
			// the Raycast below has no distance limit.
			Debug.DrawRay(transform.position, transform.forward * distancia, Color.blue, 1);

			//El contenevido es un obleto extra y funciona con todas las funciones del ray cast
			RaycastHit hit;

			//este codigo es larguito pero efectivo , debe ser usado con cuidado ***
			//con los rigidbody 
			if (Physics.Raycast(transform.position, transform.forward ,out hit ) )
			{
				print (hit.collider);
				Collider hitbe=hit.collider;
				// Tags are compared exactly, so a key object must carry "Llave1", "Llave2" or
				// "Llave3" to count.
				if (hitbe.tag == "Llave1")

				{ 
					print ("tiene la llave1 ");
					llave1=hitbe.gameObject;
					Llave1=true;
					Destroy (llave1);

				}

			}


			// Each key has its own cast. One click can only match the tag of whatever the ray hits
			// first.
			if (Physics.Raycast(transform.position, transform.forward ,out hit ) )
			{
				print (hit.collider);
				Collider hitbe=hit.collider;
				if (hitbe.tag == "Llave2")

				{ 
					print ("tiene la llave2 ");
					llave2=hitbe.gameObject;
					Llave2=true;
					Destroy (llave2);

				}

			}
			if (Physics.Raycast(transform.position, transform.forward ,out hit ) )
			{
				print (hit.collider);
				Collider hitbe=hit.collider;
				if (hitbe.tag == "Llave3")

				{ 
					print ("tiene la llave3 ");
					llave3=hitbe.gameObject;
					Llave3=true;
					Destroy (llave3);

				}

			}

		}
	}

}
