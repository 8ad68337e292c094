using UnityEngine;

public class IF : MonoBehaviour
{
    public bool verdadero;
    public int condicion;
    // Update is called once per frame
    void Update()
    {
       // Logs every frame while condicion equals 1. verdadero is not read here.
       if(condicion == 1){ 
            print("la condicion es 1"); //imprime por consola algo
        }
    }
}
