/*
 * Spawns one weather effect from the object pool, either rain or a sandstorm, 20 seconds after
 * start and every 30 seconds after that.
 */
using UnityEngine;

public class SandSpawnScript : MonoBehaviour {

    public GameObject SandStrom;

    public GameObject Rain;

    public GameObject RainSpawnPos;

    private int SpawnNo;

    private GameObject go;

	// Use this for initialization
	void Start ()
    {
        CancelInvoke("Spawn");
        InvokeRepeating("Spawn", 20, 30);

        // An integer Range excludes 2, so this is 0 or 1; it is picked once, so every spawn in the
        // scene repeats the same weather.
        SpawnNo = Random.Range(0, 2);
	}
	
	void Spawn ()
    {
        if (SpawnNo == 1)
        {
            go = PoolManager.Instance.Spawn (Rain.name);
            go.transform.position = RainSpawnPos.transform.position;
        }

        if (SpawnNo == 0)
        {
            go = PoolManager.Instance.Spawn (SandStrom.name);
            go.transform.position = new Vector2(40, -1.4f);
        }
        
	}
 
}
