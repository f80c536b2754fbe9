// Stand-in for the ad service on the object tagged "Admob": ads are not shown here, each call is only logged.
using UnityEngine;

public class AdService : MonoBehaviour
{
    void ShowBanner() => Debug.Log("Ad: ShowBanner");
    void HideBanner() => Debug.Log("Ad: HideBanner");
    void ShowInterstitial() => Debug.Log("Ad: ShowInterstitial");
    void Display_Heyzap_Ads() => Debug.Log("Ad: Display_Heyzap_Ads");
}
