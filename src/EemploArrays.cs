using UnityEngine;

/// <summary>
/// Holds an int array editable in the Inspector, with no behaviour.
/// </summary>
public class EemploArrays : MonoBehaviour
{
    //declara un array con estos corchetes, ej: int[] puntuaciones 
    public int[] numeros;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
