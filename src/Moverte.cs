using UnityEngine;

public class Moverte : MonoBehaviour
{
    public GameObject bala;
    public Transform disparadorA;
    public Transform disparadorB;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow)) // (tecla que quieras poner)
        {
            // Moves 8 units per second in local space. deltaTime keeps the speed the same at any
            // frame rate.
            transform.Translate (0, 0, 8 * Time.deltaTime); //mover a la izquierda, derecha, arriba o abajo (eje x, eje z)
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate (0, 0, -8 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate (-8 * Time.deltaTime, 0, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate (8 * Time.deltaTime, 0, 0);
        }
        // GetKeyDown fires once per press, so holding space fires only one pair.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(bala,disparadorA.position,disparadorA.rotation);
            Instantiate(bala, disparadorB.position, disparadorB.rotation);
        }
    }
}
