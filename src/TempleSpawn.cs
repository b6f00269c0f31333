/*
 * Creates a copy of Mosque at this position every SpawnTime seconds, with the first copy after one
 * full interval.
 */
using UnityEngine;

public class TempleSpawn : MonoBehaviour {

    public GameObject Mosque;
    public float SpawnTime = 250.0f;
    
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("SpawnTemple", SpawnTime, SpawnTime);  
    }

    void SpawnTemple()
    {
        Instantiate(Mosque, transform.position, Quaternion.identity);
    }
}
