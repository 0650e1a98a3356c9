/*
 * Start unlocks the next stage, fills the kill bonus, health bonus and total labels, and saves the
 * total under "totalPoints", replacing any earlier value. NextPressed either returns to mission
 * selection or advances SelectedLevel and replays. In both cases it then shows an interstitial
 * when the ad singleton exists and "AddsBought" is 0.
 */
using UnityEngine;

public class LevelCompleteUi : BaseUI {

	public UILabel bonusVal;

	public UILabel enemykillBonus;

	public UILabel totalBonus;
	
	// Use this for initialization
	void Start () {
		GameController.Instance.UnlockNextStage();
		enemykillBonus.text = LevelController.EachLevelEnemies*20+"";
		bonusVal.text = (PlayerController.PlayerTotalHealth *5).ToString();
		// For example, 10 enemies and 80 health give 10*20 + 80*5 = 200 + 400 = 600.
		int totalVal = LevelController.EachLevelEnemies*20+ PlayerController.PlayerTotalHealth *5;
		totalBonus.text = totalVal.ToString();
		PlayerPrefs.SetInt("totalPoints",totalVal);
	}

	public void NextPressed()
	{
		Debug.Log("GameController.Instance.SelectedLevel "+GameController.Instance.SelectedLevel);
		if(GameController.Instance.SelectedLevel >GameController.levelsPerMission)
		{
			Application.LoadLevel("MissionSelection");
		}
		else
		{
			GameController.Instance.SelectedLevel = GameController.Instance.SelectedLevel+1;
			Replay();
		}
		show_ads();

	}

	void show_ads()
	{
		int adsOf=PlayerPrefs.GetInt("AddsBought",0);
		if(GoogleMobileAdsImplement.Instance && adsOf==0)
		{
				GoogleMobileAdsImplement.Instance.ShowInterstitial(); 
		}
	}
}
