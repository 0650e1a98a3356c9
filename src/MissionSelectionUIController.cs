/*
 * Start plays music, asks the Admob-tagged object for a banner when "AddsBought" is 0, reads the
 * unlocked mission count and unlocks that many mission buttons. MissionClicked stores
 * SelectedMission and, after the click sound, loads LevelSelection and shows an interstitial.
 * homePressed and Escape return to MainMenu.
 */
using UnityEngine;
using System.Collections;

public class MissionSelectionUIController : MonoBehaviour {

	public AudioClip clickClip;
public GameObject[] missionArray;

	// Use this for initialization
	void Start () {
		if(Constants.isMusicOn())
		{
			GetComponent<AudioSource>().Play();
		}
		GameObject admob = GameObject.FindGameObjectWithTag ("Admob");
		// The banner here is gated on the "AddsBought" pref that the main menu stores.
		int isBoought=PlayerPrefs.GetInt("AddsBought",0);
		if(admob!=null && isBoought==0)
		{
			admob.SendMessage("ShowBanner");
		}

		unlockedMissions = GameController.Instance.getUnlockedMissions();
		StartCoroutine(InstantiateMissions());
	}

	IEnumerator InstantiateMissions()
	{
		Debug.Log ("unlocked stages ");
		// The count comes from TotalMissions while the objects come from missionArray, so
		// missionArray needs at least TotalMissions.Length entries. With 2 unlocked, indices 0 and
		// 1 open.
		for(int i=0;i<TotalMissions.Length;i++)
		{
			if(i<unlockedMissions)
			{
				
				missionArray[i].GetComponent<Collider>().enabled=true;
				missionArray[i].GetComponent<MissionClick>().hideLock();
				missionArray[i].GetComponent<MissionClick>().showCollider();
			}
			else
			{
				missionArray[i].GetComponent<MissionClick>().showLock();
			}
		}
		yield return new WaitForSeconds(0.2f);
	}	

	public GameObject[] TotalMissions;
	int unlockedMissions = 1;

	
	/// <summary>
	/// Id 1 loads Store, 2 loads LevelSelection and calls show_ads, and 3 loads MainMenu. The 0.15
	/// second wait lets the click start first.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(clickClip);
		}
		yield return new WaitForSeconds(0.15f);

		switch(id)
		{
		case 1:
			Application.LoadLevel("Store");
			Resources.UnloadUnusedAssets();
			break;
		case 2:
			Application.LoadLevel("LevelSelection");
			Resources.UnloadUnusedAssets();
			show_ads();
			break;
		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}
		
	}


	public void homePressed()
	{
		StartCoroutine(waitforSound(3));
	}

	public void MissionClicked(int mNo)
	{
		GameController.Instance.SelectedMission = mNo;
		StartCoroutine(waitforSound(2));
	}

	void show_ads()
	{
		// The Admob-tagged object only acts as a presence check here; the ad itself goes through
		// HZInterstitialAd.
		GameObject admob = GameObject.FindGameObjectWithTag ("Admob");
        int adsOf=PlayerPrefs.GetInt("AddsBought",0);
        if(admob!=null && adsOf==0)
		{
			HZInterstitialAd.show("default");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
		}
		
		
	}
}
