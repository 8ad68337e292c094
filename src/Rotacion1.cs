using UnityEngine;

public class Rotacion1 : MonoBehaviour
{
    public float velocidad = 30;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around local Z at velocidad degrees per second. 30 gives one turn every 12
        // seconds.
        transform.Rotate(0,0,velocidad*Time.deltaTime);
    }
}
