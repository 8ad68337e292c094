using UnityEngine;

public class Movimientoflecha : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow)) 
        {
            // Moves forward 10 units per second only while the up arrow is held.
            transform.Translate (0, 0, 10 * Time.deltaTime);
        }
        
    }
}
