using UnityEngine;

/// <summary>
/// On the object tagged "IAP". CarSelectionScript and GameEndManager send it these messages; only
/// a purchase or restore that the store confirms changes anything.
/// </summary>
public class InAppPurchaseScript : MonoBehaviour
{
    void buy250Coins()
    {
        if (Billing.Purchase("coins_250"))
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 250);
        }
    }

    // An "Ads" value of 1 means ads are removed.
    void buyNoAds()
    {
        if (Billing.Purchase("no_ads"))
        {
            PlayerPrefs.SetInt("Ads", 1);
        }
    }

    void restoreAds()
    {
        if (Billing.Restore("no_ads"))
        {
            PlayerPrefs.SetInt("Ads", 1);
        }
    }
}
