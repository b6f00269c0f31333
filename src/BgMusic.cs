using UnityEngine;

public class BgMusic : MonoBehaviour {


    private static BgMusic _instance = null;

    /// <summary>
    /// Keeps the first instance alive across scene loads. A later copy removes its whole object, so
    /// only one music object plays.
    /// </summary>
    void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

 
    void Start() {

        // Sound defaults to on. 0 mutes, 1 unmutes, any other value leaves mute as set.
        if(PlayerPrefs.HasKey("Sound") == false)
        {
            PlayerPrefs.SetInt("Sound",1);
        }

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audio.mute = true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            audio.mute = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
