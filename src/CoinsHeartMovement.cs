/*
 * Scrolls pickups and ground pieces leftward every frame, choosing the step size and the cleanup
 * by tag. Coins, hearts and power-ups are destroyed once off screen, while sand is returned to the
 * pool. Steps are per frame and scaled by the shared game speed, not by frame time.
 */
using UnityEngine;

public class CoinsHeartMovement : MonoBehaviour
{
    float SpeedRange;

    void Start()
    {
        // Each heart gets its own step between 0.01 and 0.03, so at game speed 4.3 it moves 0.043
        // to 0.129 units per frame.
        SpeedRange = Random.Range(0.01f, 0.03f);
    }

    void Update()
    {
		if (gameObject.tag == "Coin")
		{
			transform.localPosition -= new Vector3(0.02f * Constants.game_speed, 0, 0);
			if(this.transform.position.x < -10 || this.transform.position.y < -5)
			{
				Destroy(this.gameObject);
			}
		}
		if (gameObject.tag == "Heart")
		{
			transform.localPosition -= new Vector3(SpeedRange * Constants.game_speed, 0, 0);
			if(this.transform.position.x < -10 || this.transform.position.y < -5)
			{
				Destroy(this.gameObject);
			}
		}
		if(gameObject.tag == "Sand")
		{
			transform.localPosition -= new Vector3(0.03f * Constants.game_speed, 0, 0);
			if(this.transform.position.x < -116 || this.transform.position.y < -5)
			{
				// The pool key is the prefab name, so an instance named "Sand(Clone)" is recycled
				// under "Sand".
				string prefabName = gameObject.name.Replace("(Clone)", string.Empty);
                PoolManager.Instance.Recycle(prefabName, gameObject);
			}
		}
		if (gameObject.tag == "PowerUp")
		{
			transform.localPosition -= new Vector3(0.04f * Constants.game_speed, 0, 0);
			if(this.transform.position.x < -10 || this.transform.position.y < -5)
			{
				Destroy(this.gameObject);
			}
		}

    }
}
