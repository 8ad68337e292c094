using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spawns the waves. oleadas[k] is how many zombies wave k brings. Once every wave has been used,
/// the win screen shows and the main menu loads after 5 seconds.
/// </summary>
public class Uno_Spawns : MonoBehaviour 
{


	
	/// <summary>
	/// Static counter of the living zombies. Start sets it back to 0, so zombies left behind by an
	/// earlier game do not count.
	/// </summary>
	public static int zombiesVivos=0;

	public Transform[] spawns;
	public GameObject[] zombiesAleatorios;

	public GameObject ganaste;
	public int[] oleadas;
	private int waveNum;



	// Use this for initialization
	void Start () {
	
		zombiesVivos = 0;
		Spawn ();

	}


	public void Spawn()

	{
		//ganaste
		if (waveNum == oleadas.Length) {
			print ("ganaste");
			ganaste.SetActive (true);
			Invoke ("CambiarScena",5);
			return;

		}



		for (int i=0; i< oleadas[waveNum];i++)
		{
			// Int Random.Range excludes the upper bound, so the index is always valid. Both arrays
			// must be non-empty.
			int a = Random.Range (0, spawns.Length);
			int b = Random.Range (0, zombiesAleatorios.Length);


			Instantiate (zombiesAleatorios [b], spawns [a].position, transform.rotation);
			zombiesVivos++;
		
		}
		waveNum++;

	
	}
	void CambiarScena()
	{
		SceneManager.LoadScene ("UI_Principal");

	}
}
