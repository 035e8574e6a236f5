/*
 * Runs once at launch. It marks the game as started, sets free mode for Lite builds, caches a
 * Chartboost interstitial, and then loads MainMenu.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	
	// Use this for initialization
	void Awake ()
	{
		GameGUI.started = true;
		GameGUI.isFree = GamePlay.version == Version.Lite;
		
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default); 
		Application.LoadLevel("MainMenu");
	}
}
