// Stand-in of the AdMob Android plug-in (an ad service): no ad is shown; each call is logged, and an
// interstitial is ready once requested, until it is displayed.
using UnityEngine;

public enum AdMobAndroidAd
{
    SMART_BANNER,
}

public enum AdMobAdPlacement
{
    BOTTOM_CENTER,
}

public static class AdMobAndroid
{
    static bool interstitialReady;

    internal static void Reset() => interstitialReady = false;

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) =>
        Host.Log($"AdMob createBanner {type} {placement}");

    public static void hideBanner(bool shouldHide) => Host.Log($"AdMob hideBanner {shouldHide}");

    public static void requestInterstital(string adUnitId)
    {
        interstitialReady = true;
        Host.Log("AdMob requestInterstital");
    }

    public static bool isInterstitalReady() => interstitialReady;

    public static void displayInterstital()
    {
        Host.Log(interstitialReady ? "AdMob displayInterstital" : "AdMob displayInterstital (none ready)");
        interstitialReady = false;
    }
}
