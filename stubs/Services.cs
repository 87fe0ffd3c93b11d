// Stand-ins for two outside services that can't be reached here: the AdMob plug-in's interstitial
// ads (AdmobAd), which "shows" an ad by printing it, and Google Analytics (GoogleAnalytics), which
// prints each screen hit instead of sending it.
using UnityEngine;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool show) { }

    public void ShowInterstitialAd() => System.Console.WriteLine("[ad] AdMob interstitial shown");
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Start() => instance = this;

    public void LogScreen(string title) => System.Console.WriteLine("[analytics] " + title);
}
