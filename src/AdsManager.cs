/*
 * Keeps one lasting ad object that preloads an AdMob interstitial on Awake and shows an
 * interstitial when ShowAd is called, picking the network from GamePlay.androidversion. Amazon
 * builds always use Chartboost. Google builds show the preloaded AdMob ad if it has loaded and
 * fall back to Chartboost otherwise. Any other version shows nothing.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Allowed only on methods; the constructor ignores the type it is given and stores nothing.
/// </summary>
[AttributeUsage (AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute (System.Type type)
	{
	}
}


public class AdsManager : MonoBehaviour {

	public static AdsManager instance = null;
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static AdsManager Instance
	{
	    get
		{
			return instance;
		}
	}

	void Awake()
	{
    	if (instance != null && instance != this )
		{
			// Destroy(this) removes only this duplicate component, and the return keeps it from
			// replacing the registered instance or starting a second request.
			Destroy(this);
			return;
    	}
    	instance = this;
    	DontDestroyOnLoad (this);
   		// The ad starts loading here, so it has time to load before ShowAd first checks IsLoaded.
   		RequestInterstitial();
	}

	public void RequestInterstitial() {
		Debug.Log("Unity AdMob Comienza Request");
		string unitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		// Create an interstitial.
		interstitial = new GoogleMobileAds.Api.InterstitialAd (unitId);
		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		Debug.Log("Unity AdMob Termina Request");
	}
	
	public void ShowAd() {
		Debug.Log("Unity ShowAd");
	
		if (GamePlay.androidversion == AndroidVersion.Amazon){
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}else if (GamePlay.androidversion == AndroidVersion.Google){
			Debug.Log("Unity ShowAd Google");
			if (interstitial.IsLoaded()) {
				Debug.Log("Unity si hay AdMob Interstitial");
				interstitial.Show();
				Debug.Log("Unity se cargo AdMob Interstitial");
			} else {
				// This also covers the case where AdMob is still loading or failed to load.
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				Debug.Log("Unity, se cargo ChartBoost Interstitial");
			}	
  		}
	}
}
