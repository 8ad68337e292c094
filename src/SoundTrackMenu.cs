using UnityEngine;

/// <summary>
/// Plays the clip once on the main camera's AudioSource at scene start. The camera must be tagged
/// MainCamera and have an AudioSource.
/// </summary>
public class SoundTrackMenu : MonoBehaviour {

	public AudioClip Soundtrack;

	private AudioSource audioSource;

	// Use this for initialization
	void Start () 
	{
		audioSource = Camera.main.GetComponent<AudioSource> ();
		audioSource.PlayOneShot (Soundtrack);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
