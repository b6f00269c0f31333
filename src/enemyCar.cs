using UnityEngine;

public class enemyCar : MonoBehaviour {
    public float SpeedFactor=0.05f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition -= new Vector3(SpeedFactor * Constants.game_speed, 0, 0);
        // Leaving the left edge or falling below y = -5 both count as destroyed.
        if (transform.position.x < -13.0f || transform.position.y < -5.0f)
        {
            // Raises a shared flag for code outside this class to read.
            Constants.isSpawnObjectDestroyed = true;
            Destroy(gameObject);
        }
	}
    void OnCollisionEnter2D(Collision2D col)
    {
    }
}
