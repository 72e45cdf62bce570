/*
 * Decides when interstitial ads are requested and shown, based on a "no_ads" PlayerPrefs flag and
 * a static counter shared by all callers. showAdIfPossible counts calls and shows an ad each
 * showAdsInterval calls, while requestAdsIfNeeded loads one only when the next count will reach
 * that interval. Both reach the ad object by sending messages to a scene object named "Admob".
 */
using UnityEngine;
using System.Collections;

public class AdMobAdsManager : MonoBehaviour {
	
	public static int showAdsCounter = 0;
	public static int showAdsInterval = 2;
	
	public static bool shouldRequstAd ()
	{
		if(PlayerPrefs.HasKey ("no_ads") && PlayerPrefs.GetInt("no_ads") == 1)
			return false;	// If player doesn't want ads
		else
		{
			// Worked example with interval 2: counter 0 gives 1<2, so false; counter 1 gives 2<2,
			// so true, meaning the ad is loaded just before the call that shows it.
			return !(showAdsCounter + 1 < showAdsInterval);
		}
	}

	public static void requestAdsIfNeeded()
	{
		if(shouldRequstAd())
		{
			Debug.Log ("(balloonsAds.requestAdsForGameEnd) requestInterstitial is called");
			GameObject.Find("Admob").SendMessage("requestInterstitial");
		}
		else
			Debug.Log ("(balloonsAds.requestAdsForGameEnd) shouldRequstAd = false, showAdsCounter=" + showAdsCounter);
	}

	public static void showAdIfPossible()
	{
		if(PlayerPrefs.HasKey ("no_ads") && PlayerPrefs.GetInt("no_ads") == 1)
			return;	// If player doesn't want ads
		
		showAdsCounter ++;
		// The counter goes back to 0 after each show, so ads appear every showAdsInterval calls.
		if(showAdsCounter >= showAdsInterval)
		{
			Debug.Log("(AdMobAdsManager.showAd) showInterstitial is called");
			GameObject.Find("Admob").SendMessage("showInterstitial");	//shows ad
			showAdsCounter = 0;
		}
		else
			Debug.Log("(AdMobAdsManager.showAd) No ad at this time, but after " + (showAdsInterval - showAdsCounter) + " times");
	}

	/// <summary>
	/// Being a static IEnumerator, it does nothing until some MonoBehaviour runs it with
	/// StartCoroutine.
	/// </summary>
	public static IEnumerator showAdAfterWhile(float seconds)
	{
		Debug.Log("showAdAfterWhile, after " + seconds);
		yield return new WaitForSeconds(seconds);
		showAdIfPossible();
	}
}
