/*
 * Moves an object left at Speed units per second while bobbing vertically, and destroys it on
 * player contact or once past x -10.
 */
using UnityEngine;

public class MovementsTesting : MonoBehaviour
{
    public float amplitude = 0.5f;
    public float frequency = 2f;
    public float Speed = 5f;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // The vertical step is per frame and not scaled by deltaTime, so at time 0 with amplitude
        // 0.5 the object rises 0.5 in that frame.
        float verticalStep = amplitude * Mathf.Cos(2 * Mathf.PI * frequency * Time.time);
        transform.Translate(-Time.deltaTime * Speed, verticalStep, 0);

        if (this.transform.position.x < -10)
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
