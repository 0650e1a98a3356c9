/*
 * Sets the static enemy count and spawn interval for the selected level in Awake, so
 * EnemyController can read them in Start.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public int[] totalNoOffEnemies;
	public int[] EnemiesGenerateSpeed;
	public static int EachLevelEnemies;
	// Use this for initialization
	void Awake () {
		CheckToLoadLevel ();
	}
	void CheckToLoadLevel(){
		
		if (GameController.Instance.SelectedMission == 1) {
			// mission 1 ki levels h
			EnemyController.TotalEnemyLive = totalNoOffEnemies [GameController.Instance.SelectedLevel-1];	
			EnemyController.EnemyGenerateSpeed = EnemiesGenerateSpeed [GameController.Instance.SelectedLevel-1];
			EachLevelEnemies = EnemyController.TotalEnemyLive;
		}else if(GameController.Instance.SelectedMission==2){
			// Mission 2 entries follow 14 mission-1 entries in the shared arrays, so mission 2
			// level 3 uses index 16; any other mission sets nothing.
			int levelIndex=14+GameController.Instance.SelectedLevel-1;
			EnemyController.TotalEnemyLive = totalNoOffEnemies [levelIndex];	
			EnemyController.EnemyGenerateSpeed = EnemiesGenerateSpeed [levelIndex];
			EachLevelEnemies = EnemyController.TotalEnemyLive;
		}

	}

}
