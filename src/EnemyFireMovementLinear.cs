/*
 * Moves a pooled enemy shot left. About half of the shots drop under light gravity until they
 * reach y 1 and are then frozen kinematic there. On disable it restores the shot's physics and
 * child positions, so a reused instance starts fresh.
 */
using UnityEngine;

public class EnemyFireMovementLinear : MonoBehaviour
{
    public GameObject SunBullet;
    public GameObject Fire;

    public float SpeedFactor = 10f;

    int range;
    int SunBulletPos;

    void OnEnable()
    {
        range = Random.Range(0, 2);

        if (range == 1)
        {
            SunBullet.rigidbody2D.gravityScale = 0.1f;
        }
    }

    void OnDisable()
    {
        SunBullet.rigidbody2D.isKinematic = false;
        SunBullet.rigidbody2D.gravityScale = 0;
        SunBullet.transform.localPosition = new Vector3(0, 0.39f, 0);
        Fire.transform.localPosition = new Vector3(0, 0, 0);
    }

    void Update()
    {

        if (range == 1)
        {
            if (SunBullet.transform.position.y <= 1)
            {
                SunBullet.rigidbody2D.isKinematic = true;
            }
        }
        // This is scheduled every frame with a 2 s delay, so the shot starts moving two seconds
        // after its first frame.
        Invoke("MoveFire", 2);


        if (transform.position.x < -10)
        {
            string prefabName = gameObject.name.Replace("(Clone)", string.Empty);
            PoolManager.Instance.Recycle(prefabName, gameObject);
        }

    }

    void MoveFire()
    {
        transform.Translate(-(Time.deltaTime * SpeedFactor), 0, 0);
    }
}
