/*
 * Homes a shot toward the object tagged FireTarget, and destroys it when it hits the player or
 * leaves past the left edge.
 */
using UnityEngine;

public class EnemyFireMovementTarget : MonoBehaviour
{
	Transform target;
	Vector2 dir;

	int targetRange;
	public float SpeedFactor = 10f;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag("FireTarget").transform;
	}

	void Update()
	{
		dir = target.transform.position - transform.position;
		// dir is not normalised, so the step shrinks as the shot closes in: at 5 units away, with
		// SpeedFactor 10 and a 0.016 s frame, the step is 0.8.
		transform.Translate(dir * SpeedFactor * Time.deltaTime, Space.World);


		if(transform.position.x < -10)
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Destroy(gameObject);
		}
	}
}
