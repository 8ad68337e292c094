using UnityEngine;

/// <summary>
/// Two Inspector fields only, with no logic.
/// </summary>
public class Variables : MonoBehaviour
{
    public int numeroEntero;
    public float numeroDecimal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
