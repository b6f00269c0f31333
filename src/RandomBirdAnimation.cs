using UnityEngine;

public class RandomBirdAnimation : MonoBehaviour {
    void Awake() {
        int r = 0;

        // Random.Range with int arguments excludes the max, so r is 0 or 1.
        r = Random.Range(0, 2);

        gameObject.GetComponent<Animator>().SetTrigger("" + r);        
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
