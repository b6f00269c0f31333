/*
 * Runs timed enemy waves from a coroutine, gating spawns through the static isEnemyDestroyed flag.
 * Each spawn method does nothing while the flag is false, and clears it when it spawns.
 * EnemyMovement sets the flag again when its enemy leaves the screen. After a boss has spawned and
 * the flag is set again, Update starts the wave sequence over from rockets.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawnTimings : MonoBehaviour {

   
	public static bool isEnemyDestroyed = true;

	public GameObject[] Rockets;
	public GameObject[] Robots;
	public GameObject[] Boss;


    public Vector3 spawnPoint;
	int EnemyRange;
	bool isBossInstantiated;

    // Use this for initialization
    void Start()
    {


		spawnPoint = new Vector3(14.77f,0,0);
		// The flag is static, so without this it could keep a false value from an earlier scene
		// and block every spawn.
		isEnemyDestroyed = true;
		StartCoroutine (SpawnTimings ());
    }
		
	// Update is called once per frame
	void Update ()
	{
		if (isBossInstantiated == true && isEnemyDestroyed == true) 
		{
			isBossInstantiated = false;
			StopCoroutine (SpawnTimings ());
			StartCoroutine (SpawnTimings ());
		}
	    
	}

	/// <summary>
	/// Wave order: rockets for 20 s, then robots for 82 s, then bosses until one has spawned, after
	/// which no repeating spawn is left running.
	/// </summary>
	IEnumerator SpawnTimings()
	{
		// Each phase cancels the previous repeating call, so only one spawner method runs at a
		// time.
		CancelInvoke ();
		InvokeRepeating ("SpawnRockets", 3f, 2f);
		Debug.Log ("Spawning Rockets");
		yield return new WaitForSeconds (20);

       
        CancelInvoke();
        InvokeRepeating("SpawnRobots", 2f, 5f);
		Debug.Log ("Spawning Robots");
        yield return new WaitForSeconds(82);

        CancelInvoke();
        InvokeRepeating("SpawnBoss", 5f, 60f);
		Debug.Log ("Spawning Boss");
        yield return new WaitForSeconds(5);
        while (!isBossInstantiated) yield return null;

        CancelInvoke();

    }


	void SpawnRockets()
	{
		if (isEnemyDestroyed == true) 
		{
			Debug.Log ("RocketSpawned");
            isEnemyDestroyed = false;
			// The integer range excludes the upper bound, so Rockets and Robots need at least five
			// entries and Boss needs at least two.
			EnemyRange = Random.Range (0, 5);
			Instantiate (Rockets [EnemyRange], spawnPoint, Quaternion.identity);
		}
	}

	void SpawnRobots()
	{
		if (isEnemyDestroyed == true) 
		{
			Debug.Log ("RobotsSpawned");
            isEnemyDestroyed = false;
			EnemyRange = Random.Range (0, 5);
			Instantiate (Robots [EnemyRange], spawnPoint, Quaternion.identity);
		}
	}
	void SpawnBoss()
	{
		if (isEnemyDestroyed == true) 
		{
            isBossInstantiated = true;
            isEnemyDestroyed = false;
			Debug.Log ("BossSpawned");
			EnemyRange = Random.Range (0, 2);
			Instantiate (Boss [EnemyRange], spawnPoint, Quaternion.identity);
		}
	}
}
