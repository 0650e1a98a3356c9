/*
 * Start plays music if enabled, removes the ads object once ads were bought, starts the analytics
 * session once per run, logs the screen, and shows a banner after 3.3 seconds. Buttons go through
 * waitforSound, which plays the click, waits 0.2 seconds, then loads mission selection, opens the
 * Settings prefab or opens a store page. Escape closes the quit dialog or Settings, or opens the
 * quit dialog. Every ad call here is skipped unless "AddsBought" is 0.
 */
using UnityEngine;
using System.Collections;

public class MainMenuUiController : MonoBehaviour
{
	/// <summary>
	/// Because this field is static, it keeps its value across scene loads, so StartSession runs
	/// only the first time the menu starts in a run.
	/// </summary>
	private static bool isSessionStart = false;
	public AudioClip clickClip;	
	public GameObject adssObj;//Remove Add Object If No Ads Purchase

	/// <summary>
	/// A purchase with id 0 writes 1 to "AddsBought", which every ad check reads, and removes
	/// adssObj if it still exists.
	/// </summary>
	void PurchaseSuccesCb(int id)
	{
		if (id == 0) {
			PlayerPrefs.SetInt ("AddsBought", 1);
			if (adssObj != null) 
			{
				Destroy (adssObj);
			}
		}
	}



	void Start () {
		if(Constants.isMusicOn())
		{
			GetComponent<AudioSource>().Play();
		}
		
		
		SetInitialPrefs();
		if (GoogleAnalyticsV3.instance) 
		{
			if (!isSessionStart) 
			{
				GoogleAnalyticsV3.instance.StartSession ();
				isSessionStart = true;
			}
			GoogleAnalyticsV3.instance.LogScreen ("LastCounterStrike_MainMenu");
		}


		Invoke ("showBanner", 3.3f);
		
	}
	private void SetInitialPrefs ()
	{
		int adsId=PlayerPrefs.GetInt("AddsBought",0);
		if(adsId==1)
		{
			Destroy(adssObj);
		}
	}
	void showBanner()
	{
		int adsOf=PlayerPrefs.GetInt("AddsBought",0);
		if(GoogleMobileAdsImplement.Instance && adsOf==0)
		{
			GoogleMobileAdsImplement.Instance.ShowBanner();
		}
	}
	
	public void Play()
	{
		
		StartCoroutine(waitforSound(0));
	}
	
	public void PlayFaderCompleteCB()
	{
		Application.LoadLevel("MissionSelection");
	}
	
	public void ratePressed()
	{
		StartCoroutine(waitforSound(2));
	}
	
	public void settingPressed()
	{
		StartCoroutine(waitforSound(1));
	}
	
	public void moreGamesPressed()
	{
		StartCoroutine(waitforSound(3));
	}
	
	
	public void CrossPressed()
	{
		if (Constants.isSoundOn ()) {
			GetComponent<AudioSource>().PlayOneShot(clickClip, 1);
		}
		// The dialog is parented to this menu and reset to local origin and unit scale so it
		// appears in place over the menu; the Settings branch below does the same.
		GameObject quitUI = (GameObject) Instantiate(Resources.Load("QuitUI"));
		quitUI.transform.parent = transform;
		quitUI.transform.localPosition = new Vector3(0,0,0);
		quitUI.transform.localScale = new Vector3(1,1,1);
		
		int adsOf=PlayerPrefs.GetInt("AddsBought",0);
		if(GoogleMobileAdsImplement.Instance && adsOf==0)
		{
			GoogleMobileAdsImplement.Instance.ShowInterstitial();
		}
		
		
	}
	
	public void Game1Pressed()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
	}
	
	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
	}
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
	}
	
	
	/// <summary>
	/// Ids map to the buttons: 0 Play, 1 settingPressed, 2 ratePressed, 3 moreGamesPressed. The 0.2
	/// second wait lets the click start before the action.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(clickClip,1);
		}
		yield return new WaitForSeconds(0.2f);		
		switch(id)
		{
		case 0:
			Application.LoadLevel("MissionSelection");
			break;
		case 1:
			GameObject setting = (GameObject) Instantiate(Resources.Load("Settings"));
			setting.transform.parent = transform;
			setting.transform.localPosition = new Vector3(0,0,0);
			setting.transform.localScale = new Vector3(1,1,1);
			
			int adsOf=PlayerPrefs.GetInt("AddsBought",0);
			if(GoogleMobileAdsImplement.Instance && adsOf==0)
			{
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
			}
			break;
		case 2:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.thisgame");
			break;
		case 3:
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
			
			break;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Destroy takes effect at the end of the frame, so the next check still finds the
			// dialog and does not reopen it. One press thus closes the quit dialog, closes
			// Settings, or opens the quit dialog.
			if (GameObject.FindGameObjectWithTag ("QuitUI") != null) {
				
				Destroy(GameObject.FindGameObjectWithTag ("QuitUI"));
			}
			if(GameObject.FindGameObjectWithTag ("QuitUI") == null && GameObject.FindGameObjectWithTag ("Settings") == null )
			{
				CrossPressed();
				
			}
			if(GameObject.FindGameObjectWithTag ("Settings") != null)
			{
				Destroy (GameObject.FindGameObjectWithTag ("Settings"));
			}
			
			
			
		}
		
		
		
		
	}
}
