/*
 * Shows the one car object named by the "CurrentCar" preference and applies the "Sound" preference
 * to this object's AudioSource. ResumeGameplay later runs a blink on that same car that clears its
 * damage, flashes its renderer and keeps its 2D collider off until the flashing ends. Awake stores
 * the car string and Blink reads it again, so both depend on the same three exact names.
 */
using UnityEngine;
using System.Collections;

public class CamelSpawner : MonoBehaviour
{

    string CamelName;

    public GameObject RedCar;
    public GameObject YellowCar;
    public GameObject PoliceCar;
    private string carname;
    private AudioSource AudioSc;

    void Awake()
    {
        // Removes the object named "BgMusic" first, so music kept alive across scene loads does
        // not play over this scene's own audio.
        DestroyImmediate(GameObject.Find("BgMusic"));

        // If the stored name matches none of the three strings, no car is switched here and Blink
        // later does nothing.
        carname = PlayerPrefs.GetString("CurrentCar");

        if (carname.Equals("Red Car"))
        {
            RedCar.SetActive(true);
            YellowCar.SetActive(false);
            PoliceCar.SetActive(false);
        }
        if (carname.Equals("Yellow Car"))
        {
            RedCar.SetActive(false);
            YellowCar.SetActive(true);
            PoliceCar.SetActive(false);
        }
        if (carname.Equals("Police Car"))
        {
            RedCar.SetActive(false);
            YellowCar.SetActive(false);
            PoliceCar.SetActive(true);
        }


        AudioSc = gameObject.GetComponent<AudioSource>();

        // Only 0 mutes and only 1 unmutes; a missing key reads as 0, and any other value leaves
        // the mute flag as the component had it.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            AudioSc.mute = true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            AudioSc.mute = false;
        }


    }

    public void ResumeGameplay()
    {
       // Stopping a running blink first keeps two coroutines from toggling the same renderer and
       // collider; the new run turns both back on at its end.
       StopAllCoroutines();
       // Five cycles of 0.2 s on and 0.4 s off give about 3 seconds in which the car cannot
       // collide.
       StartCoroutine(Blink(5, 0.2f, 0.4f));
    }

    IEnumerator Blink(int nTimes, float timeOn, float timeOff)
    {

        if (carname.Equals("Red Car"))
        {
            RedCar.GetComponent<PlayerManagerCamel>().ResetDamagePercent();
            while (nTimes > 0)
            {
                RedCar.renderer.enabled = true;
                RedCar.collider2D.enabled = false;
                yield return new WaitForSeconds(timeOn);
                RedCar.renderer.enabled = false;
                yield return new WaitForSeconds(timeOff);
                nTimes--;
            }

            RedCar.renderer.enabled = true;
            RedCar.collider2D.enabled = true;
        }

        if (carname.Equals("Yellow Car"))
        {
            YellowCar.GetComponent<PlayerManagerCamel>().ResetDamagePercent();
            Debug.Log("Blink");
            while (nTimes > 0)
            {
                YellowCar.renderer.enabled = true;
                YellowCar.collider2D.enabled = false;
                yield return new WaitForSeconds(timeOn);
                YellowCar.renderer.enabled = false;
                yield return new WaitForSeconds(timeOff);
                nTimes--;
            }

            YellowCar.renderer.enabled = true;
            YellowCar.collider2D.enabled = true;
        }


        if (carname.Equals("Police Car"))
        {
            PoliceCar.GetComponent<PlayerManagerCamel>().ResetDamagePercent();
            Debug.Log("Blink");
            while (nTimes > 0)
            {
                PoliceCar.renderer.enabled = true;
                PoliceCar.collider2D.enabled = false;
                yield return new WaitForSeconds(timeOn);
                PoliceCar.renderer.enabled = false;
                yield return new WaitForSeconds(timeOff);
                nTimes--;
            }

            PoliceCar.renderer.enabled = true;
            PoliceCar.collider2D.enabled = true;
        }


    }


    // Update is called once per frame
    void Update()
    {

    }
}
