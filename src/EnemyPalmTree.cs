/*
 * Gives a pooled palm-tree enemy a random sprite each time it is enabled. It scrolls left by 0.015
 * times the game speed per frame and goes back to the pool once off screen.
 */
using UnityEngine;

public class EnemyPalmTree : MonoBehaviour
{
    public Sprite[] TreeSprite;
    int range;

    void OnEnable()
    {
        range = Random.Range(0, TreeSprite.Length);


        GetComponent<SpriteRenderer>().sprite = TreeSprite[range];
    }


    void Update()
    {

        transform.localPosition -= new Vector3(0.015f * Constants.game_speed, 0, 0);

		if (transform.position.x < -10 || transform.position.y < -5) 
		{
			string prefabName = gameObject.name.Replace("(Clone)", string.Empty);
			PoolManager.Instance.Recycle(prefabName, gameObject);
		}

    }

}
