/*
 * Moves an enemy left at SpeedFactor units per second. Once it is past x -10 it is removed, and
 * the flag lets EnemySpawnTimings spawn the next one.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	public float SpeedFactor = 10f;


	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		transform.Translate(-(Time.deltaTime * SpeedFactor), 0, 0);
		if(transform.position.x < -10)
		{
			Destroy(gameObject);
			EnemySpawnTimings.isEnemyDestroyed = true;
		}


	}

}
