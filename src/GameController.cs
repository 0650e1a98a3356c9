using UnityEngine;

public class GameController : Singleton<GameController> {

	public int SelectedMission = 1;
	public int SelectedLevel = 1;
	public SceneController sceneContoller;

	/// <summary>
	/// Levels per mission, the same limit LevelCompleteUi uses.
	/// </summary>
	public const int levelsPerMission = 15;

	public int getUnlockedMissions()
	{
		return PlayerPrefs.GetInt ("unlockedMissions", 1);
	}

	/// <summary>
	/// Levels open in the newest unlocked mission.
	/// </summary>
	public int getUnlockedLevels()
	{
		return PlayerPrefs.GetInt ("unlockedLevels", 1);
	}

	/// <summary>
	/// Only winning the newest unlocked level of the newest unlocked mission opens more: the next
	/// level, or after the last level the next mission at level 1.
	/// </summary>
	public void UnlockNextStage()
	{
		if (SelectedMission != getUnlockedMissions () || SelectedLevel != getUnlockedLevels ()) {
			return;
		}
		if (SelectedLevel < levelsPerMission) {
			PlayerPrefs.SetInt ("unlockedLevels", SelectedLevel + 1);
		} else {
			PlayerPrefs.SetInt ("unlockedMissions", SelectedMission + 1);
			PlayerPrefs.SetInt ("unlockedLevels", 1);
		}
	}
}
