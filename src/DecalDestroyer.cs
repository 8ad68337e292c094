using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes its own object lifeTime seconds after it spawns, using a coroutine Start.
/// </summary>
public class DecalDestroyer : MonoBehaviour
{
    public float lifeTime = 5;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }
}
