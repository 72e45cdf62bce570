// Stand-in for the AdMob plug-in's interstitial object (the scene object "Admob" reached by SendMessage).
using UnityEngine;

public class AdMob : MonoBehaviour
{
    private bool interstitialLoaded;

    public void requestInterstitial()
    {
        // Loads at once here; the real plug-in loads over the network.
        interstitialLoaded = true;
        Debug.Log("AdMob: interstitial loaded");
    }

    public void showInterstitial()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("AdMob: no interstitial loaded");
            return;
        }

        interstitialLoaded = false;
        Debug.Log("AdMob: interstitial shown");
    }
}
