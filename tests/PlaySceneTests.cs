/*
 * Drives the PlayScene shooter: enemy waves per mission and level, enemies walking to a target and
 * then shooting, aiming by drag, firing by key or button, player health down to game over, level
 * clearing with bonuses, pause, and scene dressing. AimAt and WaitForArrival let a case kill
 * enemies the way a player would: wait until one stands still, drag the aim onto it, then fire.
 * Time is advanced with short waits, and the log is read for sounds and ads.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaySceneTests : GameTest
{
	static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("ENEMY"); }
	static string Health() { return Find("Health").GetComponent<UILabel>().text; }

	/// <summary>Drags until the aim point (the aim seen from the still camera, cast from the main camera) is on the enemy.</summary>
	static void AimAt(GameObject enemy)
	{
		// Adding the aim's offset from the still camera to the main camera's position gives the
		// point the shot goes through.
		Vector3 ray = Find("Main Camera").transform.position + Find("Aim").transform.position - Find("Still Camera").transform.position;
		Vector3 d = enemy.transform.position - ray;
		// One drag pixel moves the aim 0.02 units, as drag 100 50 to (1, 0.5, 0) shows, so an
		// offset of 0.5 units becomes 25 pixels.
		Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", d.x / 0.02f, d.y / 0.02f));
	}

	static void WaitForArrival(GameObject enemy)
	{
		CharacterMovement m = enemy.GetComponent<CharacterMovement>();
		// At most 300 waits of 0.033 s, about 9.9 s, until the enemy is within 0.3 units of its
		// target.
		for (int i = 0; i < 300 && Vector3.Distance(m.target.position, enemy.transform.position) >= 0.3f; i++) Run("wait 0.033");
	}

	[Fact]
	public void LevelsTakeTheirWavesAndEnemiesWalkThenAttack()
	{
		// Mission 2 gives 10 enemies spawned every 2 s; mission 1 level 3 gives 4 enemies every 3
		// s.
		Game.SelectedMission = 2;
		Start("PlayScene");
		Assert.Equal(10, EnemyController.TotalEnemyLive);
		Assert.Equal(10, LevelController.EachLevelEnemies);
		Assert.Equal(2, EnemyController.EnemyGenerateSpeed);

		Game.SelectedMission = 1;
		Game.SelectedLevel = 3;
		Start("PlayScene");
		Assert.Equal(4, EnemyController.TotalEnemyLive);
		Assert.Equal(3, EnemyController.EnemyGenerateSpeed);

		Game.SelectedLevel = 1;
		Start("PlayScene");
		Run("wait 0.1");
		GameObject first = Enemies().Single();
		CharacterMovement m = first.GetComponent<CharacterMovement>();
		Vector3 start = first.transform.position;
		Run("wait 0.5");
		// In 0.5 s an enemy walks 0.25 units, or a third of that for enemyType 2.
		Assert.Equal(m.enemyType == 2 ? 0.25f / 3 : 0.25f, Vector3.Distance(start, first.transform.position), 2);
		// Every 3 s one more enemy appears, up to 3 at once (wave 4 gives min(4, 3) = 3), and the
		// one before it has reached its target.
		for (int wave = 2; wave <= 4; wave++)
		{
			Run("wait 3");
			Assert.Equal(Math.Min(wave, 3), Enemies().Length);
			GameObject arrived = Enemies()[wave - 2];
			Assert.True(Vector3.Distance(arrived.GetComponent<CharacterMovement>().target.position, arrived.transform.position) < 0.3f);
		}
	}

	[Fact]
	public void AnArrivedEnemyFlashesItsMuzzleAndHitsThePlayer()
	{
		Start("PlayScene");
		Run("wait 0.1");
		GameObject enemy = Enemies().Single();
		Log();
		WaitForArrival(enemy);
		// Reaching the target starts the attack: health drops, the muzzle shows with the enemy
		// shot sound, and it hides again within 0.15 s.
		Assert.NotEqual("100", Health());
		Assert.True(enemy.GetComponent<CharacterMovement>().muzzle.activeSelf);
		Assert.Contains("Audio: Main Camera plays \"enemy shot\" once", Log());
		Run("wait 0.15");
		Assert.False(enemy.GetComponent<CharacterMovement>().muzzle.activeSelf);
	}

	[Fact]
	public void HealthRunsOutIntoGameOverWithReplayAndHome()
	{
		Start("PlayScene");
		Run("wait 0.1", "click Player PlayerHealth");
		int health = int.Parse(Health());
		// One hit takes 5 to 9 points from 100, and at most 20 hits reach GameOver.
		Assert.InRange(health, 91, 95);
		Assert.Equal(health, PlayerController.PlayerTotalHealth);
		for (int i = 0; i < 20 && Find("GameOver") == null; i++) Run("click Player PlayerHealth");
		Assert.NotNull(Find("GameOver"));
		// Game over freezes time, hides the gun and shows an interstitial; Replay restores time
		// and health 100.
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Find("Gun"));
		Assert.Contains("Ads: interstitial shown", Log());
		Run("click GameOver Replay");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.NotNull(Find("Gun"));
		Run("wait 0.1");
		Assert.Equal("100", Health());
		Assert.Equal(100, PlayerController.PlayerTotalHealth);
		for (int i = 0; i < 20 && Find("GameOver") == null; i++) Run("click Player PlayerHealth");
		Run("click GameOver Home");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DraggingAimsWithinBoundsAndThreeHitsKillAnEnemy()
	{
		Start("PlayScene");
		Run("drag 100 50");
		Assert.Equal(new Vector3(1, 0.5f, 0), Find("Aim").transform.position);
		Assert.Equal(new Vector3(1, 0.5f, 0), Find("Main Camera").transform.position);
		Assert.Equal(90, Find("Gun").transform.eulerAngles.y, 2);
		Run("drag -30000 30000");
		// The aim stops at (-3, 2) while the camera stops at (-199, 159), so the two are bounded
		// separately.
		Assert.Equal(new Vector3(-3, 2, 0), Find("Aim").transform.position);
		Assert.Equal(new Vector3(-199, 159, 0), Find("Main Camera").transform.position);

		Start("PlayScene");
		Run("wait 0.1");
		GameObject enemy = Enemies().Single();
		WaitForArrival(enemy);
		AimAt(enemy);
		Log();
		Run("key F");
		Assert.Contains("Audio: Firing plays \"gunshot\" once", Log());
		Assert.NotNull(Find("Muzzle Image"));
		// Each hit takes 0.35 off the slider: 1 to 0.65 to 0.3, and the third kills.
		Assert.Equal(0.65f, enemy.GetComponent<CharacterMovement>().EnemyHealthSlider.value, 3);
		Run("wait 0.15");
		Assert.Null(Find("Muzzle Image"));
		Run("click Firing Fire_Btn_Pressed");
		Assert.Equal(0.3f, enemy.GetComponent<CharacterMovement>().EnemyHealthSlider.value, 3);
		Assert.Equal(3, EnemyController.TotalEnemyLive);
		Run("key F");
		// A destroyed Unity object compares equal to null, so this checks the kill.
		Assert.True(enemy == null);
		Assert.Equal(2, EnemyController.TotalEnemyLive);
	}

	[Fact]
	public void ClearingTheLevelShowsTheBonusesAndUnlocksTheNext()
	{
		Start("PlayScene");
		// Up to 100 rounds, each killing the first enemy with three shots, until none remain.
		for (int i = 0; i < 100 && EnemyController.TotalEnemyLive > 0; i++)
		{
			Run("wait 0.1");
			GameObject enemy = Enemies().FirstOrDefault();
			if (enemy == null) continue;
			WaitForArrival(enemy);
			AimAt(enemy);
			Run("key F", "key F", "key F");
		}
		string health = Health();
		// LevelComplete appears between 2.9 and 3.1 s after the last kill.
		Run("wait 2.9");
		Assert.Null(Find("LevelComplete"));
		Run("wait 0.2");
		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("60", Find("Enemy Bonus").GetComponent<UILabel>().text);
		Assert.Equal(int.Parse(health) * 5, int.Parse(Find("Health Bonus").GetComponent<UILabel>().text));
		// With health 80 the total is 60 + 80 * 5 = 460, also stored as totalPoints.
		int total = 60 + int.Parse(health) * 5;
		Assert.Equal(total.ToString(), Find("Total Bonus").GetComponent<UILabel>().text);
		Assert.Equal(total, PlayerPrefs.GetInt("totalPoints"));
		Assert.Equal(2, Game.getUnlockedLevels());
		Run("click LevelComplete NextPressed");
		Assert.Equal(2, Game.SelectedLevel);
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);

		Game.SelectedLevel = 16;
		// From level 16 Next leads to MissionSelection rather than another PlayScene.
		Run("click \"UI Root\" GameClear", "wait 3.1", "click LevelComplete NextPressed");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumed()
	{
		// AddsBought stored as 1 keeps the interstitial from being logged.
		PlayerPrefs.SetInt("AddsBought", 1);
		Start("PlayScene");
		Run("wait 0.5", "click \"UI Root\" PauseBtnClicked");
		GameObject pause = Find("PauseUI(Clone)");
		Assert.Same(Find("Main Camera").transform, pause.transform.parent);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Find("Gun"));
		Vector3 enemy = Enemies().Single().transform.position;
		Run("wait 1");
		// With timeScale 0 the enemy stays put through a 1 s wait.
		Assert.Equal(enemy, Enemies().Single().transform.position);
		Run("click \"PauseUI(Clone)\" Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Find("Gun"));
		Assert.Null(Find("PauseUI(Clone)"));
		Run("click \"UI Root\" PauseBtnClicked", "click \"PauseUI(Clone)\" Replay");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("PauseUI(Clone)"));
		Run("click \"UI Root\" PauseBtnClicked", "click \"PauseUI(Clone)\" Home");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("Ads: interstitial", Log());
	}

	[Fact]
	public void SceneDressingFollowsMissionAndSound()
	{
		Start("PlayScene");
		Run("wait 0.1");
		Assert.Equal("mission 1 background", Find("Background").GetComponent<UITexture>().mainTexture.name);
		Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1.78f, Find("Main Camera").GetComponent<Camera>().aspect);

		// Sound setting 1 leaves the Music source silent; mission 2 swaps the background.
		Constants.setSound(1);
		Game.SelectedMission = 2;
		Start("PlayScene");
		Run("wait 0.1");
		Assert.Equal("mission 2 background", Find("Background").GetComponent<UITexture>().mainTexture.name);
		Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
	}
}
