/*
 * Handles the pause menu's buttons. Replay reloads the current scene and Home loads MainMenu; both
 * may then show an interstitial ad and log a screen when an analytics object exists. Resume
 * re-enables the gun through the scene's GamePopUp, restores time and destroys this menu.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {
	GamePopUp gamepopUp;

	// Use this for initialization
	void Start () {
		gamepopUp = GameObject.Find ("UI Root").GetComponent<GamePopUp> ();
	}

	public void  Replay ()
	{
		// A pause sets timeScale to 0, and that static value carries over scene loads, so it is
		// reset first.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		show_ads();	
		GoogleAnalyticsV3 analytics = FindObjectOfType<GoogleAnalyticsV3> ();	
		if (analytics != null) {
			analytics.LogScreen ("LastCounterStrike_Game Replay");	
		}	



	}


	public void  Home ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
		show_ads();	
		GoogleAnalyticsV3 analytics = FindObjectOfType<GoogleAnalyticsV3> ();	
		if (analytics != null) {
			analytics.LogScreen ("LastCounterStrike_Main Menu");	
		}	
	}


	public void Resume ()
	{
		if (gamepopUp != null) {
			gamepopUp.GunEnableOrDisable (true);
		}
		Time.timeScale = 1;
		Destroy (gameObject);

	}





	void  show_ads ()
	{
		// Ads are skipped once the AddsBought pref holds any nonzero value.
		int adsBought = PlayerPrefs.GetInt ("AddsBought", 0);

		if (GoogleMobileAdsImplement.Instance  && adsBought==0)
		{
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		}
	}




}
