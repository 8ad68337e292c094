using UnityEngine;

public class TriggerAudio : MonoBehaviour
{
    public AudioClip sonidoExplosion;
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = Camera.main.GetComponent<AudioSource>();
        // Plays once on spawn. The camera's source lets the sound outlive this object.
        audioSource.PlayOneShot(sonidoExplosion);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
