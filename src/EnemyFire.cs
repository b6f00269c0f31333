/*
 * Fires pooled bullets from an enemy on a repeating timer, but only once the enemy has come within
 * x 7.2.
 */
using UnityEngine;

public class EnemyFire : MonoBehaviour
{
    public GameObject Bullet;
    public Transform BulletSpawnPoint;

    public Animator CurrentEnemyAnimator = null;

    GameObject go;

    public float FireRate = 1;

    void OnEnable()
    {

        // Cancelling first keeps a re-enabled pooled enemy from running two repeating timers. The
        // first shot comes 5 s after enabling.
        CancelInvoke("Spawn");
		InvokeRepeating("Spawn", 5, FireRate);

    }

    void OnDisable()
    {
        CancelInvoke("Spawn");
    }

    void Spawn()
    {
        if (this.gameObject.transform.position.x <= 7.2f)
        {
            if (CurrentEnemyAnimator != null)
            {
                CurrentEnemyAnimator.SetTrigger("Attack");

            }
            go = PoolManager.Instance.Spawn(Bullet.name);

            go.transform.position = BulletSpawnPoint.position;
        }
    }

}
