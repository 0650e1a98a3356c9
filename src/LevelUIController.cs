/*
 * Start works out how many levels are open, and InstantiateStages unlocks that many stage buttons
 * and shows the lock on the rest. A LevelClick reports its number to LevelClicked, which ignores
 * locked levels, stores SelectedLevel and calls startClicked. startClicked shows ads and the
 * loading panel. Scene changes go through waitforSound, which plays the click and waits 0.2
 * seconds first.
 */
using UnityEngine;
using System.Collections;

public class LevelUIController : MonoBehaviour {
	
	public GameObject[] stagesArray;
	int unlockedLevels = 1;
	public AudioClip clickClip;
	public GameObject loadingPanel;
	public DescriptionUiController descContr;

	// Use this for initialization
	void Start () {
		// A mission below the unlocked count opens its levels through the large fixed count, while
		// the latest unlocked mission uses the saved level count.
		if(GameController.
		   Instance.SelectedMission <GameController.Instance.getUnlockedMissions())
		{
			unlockedLevels = 100;//all levels are unlocked
		}
		else
		{
			unlockedLevels = GameController.Instance.getUnlockedLevels();
		}
		if(Constants.isMusicOn())
		{
			GetComponent<AudioSource>().Play();
		}
		StartCoroutine(InstantiateStages());
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}
	
	IEnumerator InstantiateStages()
	{
		for(int i=0;i<stagesArray.Length;i++)
		{
			// Indices count from 0 and levels from 1, so with unlockedLevels 3 indices 0 to 2
			// open, which are the buttons for levels 1 to 3.
			if(i<unlockedLevels)
			{
				
				stagesArray[i].GetComponent<Collider>().enabled=true;
				stagesArray[i].GetComponent<LevelClick>().hideLock();
			}
			else
			{
				stagesArray[i].GetComponent<LevelClick>().showLock();
			}
		}
		yield return new WaitForSeconds(0.2f);
	}

	public void showLevelDescriptions(int stageId){
		descContr.gameObject.SetActive (true);
		descContr.setDescription("Good One!", "Chaa chu gya hy");
	}

	
	public void LevelClicked(int lvlNumb)
	{
		Debug.Log (lvlNumb);
		Debug.Log ("unlockedStages "+unlockedLevels);
		// This is the same rule as the button loop: level 4 with 3 unlocked is rejected, even if
		// its button was clicked.
		if(lvlNumb > unlockedLevels)
		{
			return;
		}
		GameController.Instance.SelectedLevel = lvlNumb;
		startClicked();
	}

	public void startClicked()
	{
		GameObject admob = GameObject.FindGameObjectWithTag ("Admob");
		// Ads on this screen are gated on the "AddsBought" pref that the main menu stores.
		int isBoought=PlayerPrefs.GetInt("AddsBought",0);
		if(admob!=null && isBoought==0)
		{
			admob.SendMessage("HideBanner");
			admob.SendMessage("ShowInterstitial");
		}
		StartCoroutine(waitforSound(2));
		loadingPanel.SetActive (true);
	}
	
	/// <summary>
	/// Id 1 loads MissionSelection from BackClicked, 2 loads PlayScene from startClicked, and 3
	/// loads MainMenu. Each load is followed by unloading unused assets.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(clickClip);
		}
		yield return new WaitForSeconds(0.2f);
		
		switch(id)
		{
		case 1:
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
			break;
		case 2:
			Application.LoadLevel("PlayScene");
			Resources.UnloadUnusedAssets();
			break;
		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}
		
	}
	public void BackClicked()
	{
		StartCoroutine(waitforSound(1));
	}
	
	
}
