using UnityEngine;

/// <summary>
/// Places cantidad copies of enemigo at random offsets around this object at start. In the editor
/// it draws the spawn area as a red wire box.
/// </summary>
public class Spawne2 : MonoBehaviour
{
    public GameObject enemigo;
    public int cantidad;
    Vector3 posicionASpawnear;
    public int maxX = 3, maxZ = 3;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i< cantidad; i++)
        {
            posicionASpawnear = transform.position;
            // Random.Range with integers excludes the maximum. With maxX = 3 the offset is -3 to
            // 2, so spawns lean toward negative x.
            posicionASpawnear.x += Random.Range(-maxX, maxX);
            posicionASpawnear.z += Random.Range(-maxZ, maxZ);
            Instantiate(enemigo, posicionASpawnear, transform.rotation);
        }
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Vector3 boxSpawnSize = new Vector3(maxX*2, 0 , maxZ*2);
        Gizmos.DrawWireCube(transform.position, boxSpawnSize); 
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
