/*
 * Spawns a coin at a random spawn point after startTime seconds, then keeps rescheduling itself
 * after a random delay between minTime and maxTime.
 */
using UnityEngine;

public class CoinsSpawnScript : MonoBehaviour
{
	public GameObject Coin;
	public Transform[] coinSpawnPosition;
    int CoinPosition;

	public float startTime=3f;
    public float minTime = 5f;
    public float maxTime = 10f;

	void Start ()
	{
		CancelInvoke("Spawn");
		Invoke("Spawn",startTime);
	}
	
	void Update(){}

	void Spawn()
	{
		
        // The integer range excludes 3, so only the first three spawn points are ever used.
        CoinPosition = Random.Range(0, 3);

        Instantiate(Coin, coinSpawnPosition[CoinPosition].position, Quaternion.identity);

		Invoke("Spawn",Random.Range(minTime,maxTime));
	}

}
