using UnityEngine;

public class MovimientoVariable : MonoBehaviour
{
    public float velocidad;
    // Update is called once per frame
    void Update()
    {
        // velocidad is in units per second along local forward. A negative value moves backwards.
        transform.Translate(0,0,velocidad * Time.deltaTime);
    }
}
