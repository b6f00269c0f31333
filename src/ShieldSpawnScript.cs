/*
 * Creates a shield at SpawnPosition after startTime seconds, then again after a gap between 40 and
 * 45 seconds.
 */
using UnityEngine;

public class ShieldSpawnScript : MonoBehaviour {

    public GameObject Shield;
    public Transform SpawnPosition;
    private float range;
    public float startTime = 30f;

    // Use this for initialization
    void Start()
    {
        CancelInvoke("Spawn");
        Invoke("Spawn", startTime);
    }

    // Update is called once per frame
    void Update()
    {


    }

    void Spawn()
    {
        range = Random.Range(40f, 45f);
        Instantiate(Shield, SpawnPosition.position, Quaternion.identity);
        // Scheduling the next call here keeps the chain going, with a new random gap each time.
        Invoke("Spawn", range);
    }
}
