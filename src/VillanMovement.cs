/*
 * Slides a pooled villain left until it reaches x 7, where it stops moving left. After 15 s it
 * starts rising, and it is recycled once it reaches y 2 or passes x -10.
 */
using UnityEngine;
using System.Collections;

public class VillanMovement : MonoBehaviour
{
    public float SpeedFactor = 10f;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // A new coroutine starts every frame and each one waits 15 s, then lifts once, so the rise
        // continues every frame from 15 s on.
        StartCoroutine(MoveUp());

        if (transform.position.x >= 7f)
        {
            transform.Translate(-(Time.deltaTime * SpeedFactor), 0, 0);

        }

        if (transform.position.x < -10 || transform.position.y >= 2)
        {
            string prefabName = gameObject.name.Replace("(Clone)", string.Empty);
            PoolManager.Instance.Recycle(prefabName, gameObject);
        }

    }


    IEnumerator MoveUp()
    {
        yield return new WaitForSeconds(15);

        transform.Translate(0, (Time.deltaTime * (SpeedFactor + 2f)), 0);

    }
}
