using UnityEngine;

public class RandomBirdAnimation : MonoBehaviour {
    void Awake() {
        // Random.Range with int arguments excludes the max, so r is 0 or 1.
        int r = Random.Range(0, 2);

        gameObject.GetComponent<Animator>().SetTrigger("" + r);        
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
