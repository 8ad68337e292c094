using UnityEngine;

/// <summary>
/// Start and Update are empty, so it has no behaviour.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
        // NO BORRAR ESTE SCRIPT!
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
