/*
 * Runs a car selection screen where the left and right buttons cycle through CarsList and show one
 * car at a time. CheckAndDisplayCarStatus then chooses between the select button and the unlock
 * button with its coin price. UnlockCar spends the stored "TotalCoins" and sets a per-car status
 * flag, or asks the IAP-tagged object to sell coins when the balance is short. StartGame writes
 * the chosen name to "CurrentCar" and loads the gameplay scene, where that string decides which
 * car appears.
 */
using UnityEngine;

public class CarSelectionScript : MonoBehaviour
{

    public GoogleAnalyticsV3 googleAnalytics;
	
	public UILabel Coins;
    public UILabel CoinsNeeded;

    public GameObject SelectButton;
    public GameObject UnlockButton;
    public GameObject CoinsGO;

    public GameObject INAPPGameObject;

    public GameObject[] CarsList;

    private int SelectedCarNumber;

    /// <summary>
    /// Starting at 300, a multiple of 3, makes the first remainder 0 to match the car Start shows,
    /// and keeps the count positive under left presses, because C# gives a negative remainder for a
    /// negative count. Example: one left press gives 299 % 3 = 2, the last car; one right press
    /// gives 301 % 3 = 1.
    /// </summary>
    private int CarNumber = 300;

	// Use this for initialization
	void Start () 
	{
        if (PlayerPrefs.GetInt("Sound", 0) == 0) 
		{ 
            audio.mute = true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            audio.mute = false;
        }

        INAPPGameObject = GameObject.FindGameObjectWithTag("IAP");

        SetAllCarFalse();

        CarsList[0].SetActive(true);

        // Hides the banner unless the "Ads" flag is 1; this uses the static banner that
        // AdsControllerScript.RequestBanner must already have created.
        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        {
            AdsControllerScript.hideBanner();
        }

	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Read every frame so that unlocks and purchases show in the label without any other call.
		Coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("Title Screen");
        }

	}

    void Buy250Coins()
    {
        INAPPGameObject.SendMessage("buy250Coins");
    }
	
	public void StartGame()
	{
        SelectCar();
        Application.LoadLevel("Game Play");
    }

    /// <summary>
    /// The caller has already switched to the unlock layout. This flips it back only for car 0,
    /// which needs no unlock, or for a car whose status flag is 1, and otherwise only sets the
    /// price text.
    /// </summary>
    void CheckAndDisplayCarStatus()
    {
        if(SelectedCarNumber == 0)
        {
            SelectButton.SetActive(true);
            UnlockButton.SetActive(false);
            CoinsGO.SetActive(false);
        }
        else if(SelectedCarNumber == 1)
        {
            CoinsNeeded.text = "500" ;

            if (PlayerPrefs.GetInt("YellowCarStatus", 0) == 1)
            {
                SelectButton.SetActive(true);
                UnlockButton.SetActive(false);
                CoinsGO.SetActive(false);
            }
        }
        else if(SelectedCarNumber == 2)
        {
            CoinsNeeded.text = "1000";
            
            if (PlayerPrefs.GetInt("PoliceCarStatus", 0) == 1)
            {
                SelectButton.SetActive(true);
                UnlockButton.SetActive(false);
                CoinsGO.SetActive(false);
            }
        }
    }

    public void UnlockCar()
    {
        if (SelectedCarNumber == 1)
        {
            // The balance is checked and reduced in PlayerPrefs. After an unlock the layout is
            // switched here directly, without calling CheckAndDisplayCarStatus.
            if (PlayerPrefs.GetInt("TotalCoins") >= 500)
            {
                PlayerPrefs.SetInt("YellowCarStatus", 1);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);

                SelectButton.SetActive(true);
                UnlockButton.SetActive(false);
                CoinsGO.SetActive(false);

                googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("BoyCamelUnlockedWith500Coins-CamelSelectionScreen"));
               
            }
            else
            {
                Buy250Coins();
            }
        }
        else if (SelectedCarNumber == 2)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
            {
                PlayerPrefs.SetInt("PoliceCarStatus", 1);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);

                SelectButton.SetActive(true);
                UnlockButton.SetActive(false);
                CoinsGO.SetActive(false);

                googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("FemaleCamelUnlockedWith1000Coins-CamelSelectionScreen"));
               
            }
            else
            {
                Buy250Coins();
            }
        }
        
    }

    public void RightButton()
    {
        SelectButton.SetActive(false);
        UnlockButton.SetActive(true);

        CoinsGO.SetActive(true);

        SetAllCarFalse();
        
        CarNumber++;

        SelectedCarNumber = CarNumber % 3;

        CarsList[SelectedCarNumber].SetActive(true);

        CheckAndDisplayCarStatus();

        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("RightButtonPressed-CamelSelectionScreen"));

    }

    public void LeftButton()
    {
        SelectButton.SetActive(false);
        UnlockButton.SetActive(true);

        CoinsGO.SetActive(true);

        SetAllCarFalse();

        CarNumber--;

        SelectedCarNumber = CarNumber % 3;

        CarsList[SelectedCarNumber].SetActive(true);

        CheckAndDisplayCarStatus();

        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("LeftButtonPressed-CamelSelectionScreen"));

    }


    void SetAllCarFalse()
    {
        for (int i = 0; i < CarsList.Length; i++)
        {
            CarsList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Index 0 maps to "Red Car", 1 to "Yellow Car" and 2 to "Police Car". CamelSpawner compares
    /// against these exact strings in Awake.
    /// </summary>
    public void SelectCar()
    {
        if (SelectedCarNumber == 0)
        {
            PlayerPrefs.SetString("CurrentCar", "Red Car");

            googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("BoyCamelSelected-CamelSelectionScreen"));
        }
        if (SelectedCarNumber == 1)
        {
            PlayerPrefs.SetString("CurrentCar", "Yellow Car");
            googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("ManCamelSelected-CamelSelectionScreen"));

        }
        if (SelectedCarNumber == 2)
        {
            PlayerPrefs.SetString("CurrentCar", "Police Car");

            googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("FemaleCamelSelected-CamelSelectionScreen"));

        }
    }


    

}
