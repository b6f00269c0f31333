using UnityEngine;

public class SpawnScript : MonoBehaviour {
    public GameObject obj;
    GameObject go;
    public float startTime = 0.5f;
    public float minTime = 0.5f;
    public float maxTime = 0.5f;

    // Use this for initialization
    void Start() {
        // Fires every 5 seconds after startTime; minTime and maxTime do not affect the interval.
        InvokeRepeating("Spawn", startTime, 5);
    }

    // Update is called once per frame
    void Update() {

    }

    void Spawn() 
    {
        // The pool is looked up by prefab name, so the pooled entry must share obj's name.
        go = PoolManager.Instance.Spawn(obj.name);
        go.transform.position = transform.position;
    }

}
