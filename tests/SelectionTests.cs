/*
 * Drives the menu scenes with scripted clicks, key presses and timed waits, then checks the loaded
 * scene, lock visuals, collider states, the chosen mission and level, and the ad lines in the log.
 * Each test seeds progress through PlayerPrefs keys before calling Start, which loads the named
 * scene.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	[Fact]
	public void MissionSelectionOpensUnlockedMissionsAndLeadsOn()
	{
		Start("MainMenu");
		Run("click MainMenu Play", "wait 0.3");
		Assert.Contains("Ads: banner shown", Log());
		Assert.False(Find("Mission1 Lock").GetComponent<UITexture>().enabled);
		Assert.True(Find("Mission1").GetComponent<Collider>().enabled);
		Assert.True(Find("Mission2 Lock").GetComponent<UITexture>().enabled);
		Assert.False(Find("Mission2").GetComponent<Collider>().enabled);
		// Mission2 is locked with its collider off, so this click must leave the scene unchanged.
		Run("click Mission2 ItemClick", "wait 0.2");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		// The scene change after Mission1 takes longer than 0.1 seconds but arrives within 0.2
		// seconds, which the two checks below pin down.
		Run("click Mission1 ItemClick", "wait 0.1");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(1, Game.SelectedMission);
		Assert.Contains("Ads: Heyzap interstitial shown", Log());
		Run("key Escape", "click MissionSelection homePressed", "wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("click MainMenu Play", "wait 0.3", "key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BoughtAdsAreNotShownOnTheSelectionScreens()
	{
		// With AddsBought set to 1, no log line starting with "Ads:" may appear anywhere from
		// mission choice through PlayScene.
		PlayerPrefs.SetInt("AddsBought", 1);
		Start("MissionSelection");
		Run("wait 0.1", "click Mission1 ItemClick", "wait 0.2", "click Level1 ItemClick", "wait 0.3");
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.DoesNotContain("Ads:", Log());
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels()
	{
		Start("LevelSelection");
		Run("wait 0.1", "click Level2 ItemClick", "wait 0.3");
		Assert.False(Find("Level1 Lock").GetComponent<UISprite>().enabled);
		Assert.True(Find("Level2 Lock").GetComponent<UISprite>().enabled);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Null(Find("Loading"));
		// Level 2 fills the Heading and Details labels checked below.
		Run("click LevelSelection showLevelDescriptions 2");
		Assert.Equal("Good One!", Find("Heading").GetComponent<UILabel>().text);
		Assert.Equal("Chaa chu gya hy", Find("Details").GetComponent<UILabel>().text);
		Run("key Escape");
		Assert.Equal("MissionSelection", Application.loadedLevelName);

		Start("LevelSelection");
		Run("click LevelSelection BackClicked", "wait 0.2");
		Assert.Equal("MissionSelection", Application.loadedLevelName);

		Start("LevelSelection");
		Run("wait 0.1");
		// The log is read and its result dropped, so the next check sees only what the Level1
		// click logs.
		Log();
		Run("click Level1 ItemClick");
		Assert.NotNull(Find("Loading"));
		Assert.Contains("Ads: banner hidden\nAds: interstitial shown", Log());
		Run("wait 0.2");
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.Equal(1, Game.SelectedLevel);
	}

	[Fact]
	public void MissionsBelowTheNewestHaveEveryLevelOpen()
	{
		// Mission 1 (the default) is below the newest unlocked mission, so Level15 is open even
		// though unlockedLevels is only 3.
		PlayerPrefs.SetInt("unlockedMissions", 2);
		PlayerPrefs.SetInt("unlockedLevels", 3);
		Start("LevelSelection");
		Run("wait 0.1");
		Assert.False(Find("Level15 Lock").GetComponent<UISprite>().enabled);

		// In the newest mission, unlockedLevels applies: 3 opens levels 1 to 3 and keeps Level4
		// locked.
		Game.SelectedMission = 2;
		Start("LevelSelection");
		Run("wait 0.1", "click Level4 ItemClick");
		Assert.False(Find("Level3 Lock").GetComponent<UISprite>().enabled);
		Assert.True(Find("Level4 Lock").GetComponent<UISprite>().enabled);
		Assert.Null(Find("Loading"));
		Run("click Level3 ItemClick");
		Assert.Equal(3, Game.SelectedLevel);
	}

	[Fact]
	public void OnlyWinningTheNewestLevelOpensMoreAndProgressIsSaved()
	{
		Start("MainMenu");
		// Worked trace: level 1 of 1 advances unlocked levels to 2, replaying level 1 leaves 2,
		// winning 15 of 15 gives mission 2 and resets levels to 1, then level 1 in mission 1
		// leaves 1.
		Game.UnlockNextStage();
		Assert.Equal(2, Game.getUnlockedLevels());
		Game.UnlockNextStage();
		Assert.Equal(2, Game.getUnlockedLevels());
		PlayerPrefs.SetInt("unlockedLevels", 15);
		Game.SelectedLevel = 15;
		Game.UnlockNextStage();
		Assert.Equal(2, Game.getUnlockedMissions());
		Assert.Equal(1, Game.getUnlockedLevels());
		Game.SelectedLevel = 1;
		Game.UnlockNextStage();
		Assert.Equal(1, Game.getUnlockedLevels());

		// Reloading with PlayerPrefs read from prefsFile must still show Mission2 open, so the
		// unlock is checked against saved progress.
		PlayerPrefs.Path = prefsFile;
		Start("MissionSelection");
		Run("wait 0.1");
		Assert.False(Find("Mission2 Lock").GetComponent<UITexture>().enabled);
		Assert.True(Find("Mission2").GetComponent<Collider>().enabled);
	}
}
