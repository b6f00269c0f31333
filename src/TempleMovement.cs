using UnityEngine;

public class TempleMovement : MonoBehaviour {

    float TempleSpeed;
    // Use this for initialization
    void Start()
    {
        // Scaled by Constants.game_speed each frame, so movement is per frame, not per second.
        TempleSpeed = 0.009f;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x - TempleSpeed * Constants.game_speed, gameObject.transform.position.y, gameObject.transform.position.z);
        // Past x = -15 the building is off screen and is destroyed rather than pooled.
        if (transform.position.x <= -15f)
        {
            Destroy(gameObject);
        }
    }
}
