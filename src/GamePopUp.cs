/*
 * Owns the end-of-game and pause screens. GameOver, and GameClear after a 3 second delay, freeze
 * time, show their panel and hide the gun. When an analytics instance exists they log the mission
 * and level, and they may show an interstitial ad. PauseBtnClicked hides the gun, freezes time and
 * creates the pause UI under cam; that UI's Resume calls GunEnableOrDisable(true) and restores
 * time.
 */
using UnityEngine;

public class GamePopUp : MonoBehaviour
{

	public GameObject gameOver; 
	public GameObject gameClear; 
	public GameObject playerGun;

	public GameObject pauseUI;

	public Transform cam;

	void Awake ()
	{
		GunEnableOrDisable (true);

	}

	public void GameOver ()
	{
		Time.timeScale = 0;
		gameOver.SetActive (true);
		playerGun.SetActive (false);

		

		if (GoogleAnalyticsV3.instance) {			
			GoogleAnalyticsV3.instance.LogScreen ("Mission : " + GameController.Instance.SelectedMission + " LastCounterStrike_Game Over Level No : " + GameController.Instance.SelectedLevel);
			GoogleAnalyticsV3.instance.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("Mission : " + GameController.Instance.SelectedMission + " LastCounterStrike_Game Over Level No : " + GameController.Instance.SelectedLevel).SetEventAction (" LastCounterStrike_Game Over"));
		}


		show_ads();

	}


	public void GameClear ()
	{
		// Invoke runs on scaled time, so pausing within these 3 seconds delays the clear screen
		// until time resumes.
		Invoke("Delay_GameClear",3);

	}

	void Delay_GameClear(){
		Time.timeScale = 0;
		gameClear.SetActive (true);
		playerGun.SetActive (false);

		if (GoogleAnalyticsV3.instance) {			
			GoogleAnalyticsV3.instance.LogScreen ("Mission : " + GameController.Instance.SelectedMission + " Game Clear Level No : " + GameController.Instance.SelectedLevel);
			GoogleAnalyticsV3.instance.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("Mission : " + GameController.Instance.SelectedMission + " Game Clear Level No : " + GameController.Instance.SelectedLevel).SetEventAction ("Game Clear"));
		}
		show_ads();

	}



	public void PauseBtnClicked ()
	{
		GunEnableOrDisable (false);
		Time.timeScale = 0;
		// Parenting to cam, then resetting scale and local position, centres the menu in the
		// camera's space wherever it was created.
		GameObject pause = Instantiate (pauseUI, transform.position, transform.rotation) as GameObject;
		pause.transform.parent = this.cam.transform;
		pause.transform.localScale=Vector3.one;
		pause.transform.localPosition=Vector3.zero;
		show_ads();

	}

	public void GunEnableOrDisable(bool val){
			playerGun.SetActive (val);	
	}



	//ADS
	void show_ads ()
	{
		// Ads are skipped when the AddsBought pref is nonzero.
		int adsBought = PlayerPrefs.GetInt ("AddsBought", 0);
		if (GoogleMobileAdsImplement.Instance && adsBought==0)
		    {
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		}
	}



}
