/*
 * Scrolls two sand objects left by the same step each frame. Each one wraps back to the start once
 * it passes the mirror of sand2's starting x, which gives an endless strip.
 */
using UnityEngine;

public class DustMovementScript : MonoBehaviour
{
    public float sand_speed = 0.004f;

    float startPos;
    float endPos;

    /// <summary>
    /// This is a local multiplier, not the shared Constants.game_speed, so the strip moves
    /// sand_speed units per frame.
    /// </summary>
    float game_speed = 1f;

    public GameObject sand1;
    public GameObject sand2;

    // Use this for initialization
    void Start()
    {
        startPos = sand2.transform.position.x;
        endPos = -sand2.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        sand1.transform.position = new Vector3(sand1.transform.position.x - sand_speed * game_speed, sand1.transform.position.y, sand1.transform.position.z);
        sand2.transform.position = new Vector3(sand2.transform.position.x - sand_speed * game_speed, sand2.transform.position.y, sand2.transform.position.z);

        if (sand1.transform.position.x < endPos)
        {
            // The overshoot is kept: if sand2 starts at x 20, endPos is -20, and a piece that
            // reaches -20.01 is placed at 19.99.
            sand1.transform.position = new Vector3(startPos - (endPos - sand1.transform.position.x), sand1.transform.position.y, sand1.transform.position.z);
        }

        if (sand2.transform.position.x < endPos)
        {
            sand2.transform.position = new Vector3(startPos - (endPos - sand2.transform.position.x), sand2.transform.position.y, sand2.transform.position.z);
        }

    }
}
