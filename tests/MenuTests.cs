/*
 * Drives the MainMenu scene: music and the delayed banner ad, the rate and more-games links, the
 * settings panel with music, sound and sensitivity, and the quit panel opened by Escape or the
 * cross button. Each case clicks buttons by object and method name and checks the printed log for
 * ads, URLs and audio. The settings case also reassigns PlayerPrefs.Path, so the stub drops its
 * cached dictionary and reads the file again as a restart would.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuPlaysMusicShowsTheBannerAndLeadsOn()
	{
		Start("MainMenu");
		// The banner must not be shown by 3.2 s but must be by 3.7 s.
		Run("wait 3.2");
		Assert.True(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.DoesNotContain("Ads: banner shown", Log());
		Run("wait 0.2", "click MainMenu ratePressed", "click MainMenu moreGamesPressed", "wait 0.3");
		string log = Log();
		Assert.Contains("Ads: banner shown", log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.thisgame", log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", log);
		Run("click MainMenu settingPressed", "wait 0.3");
		Assert.Same(Find("MainMenu").transform, Find("Settings(Clone)").transform.parent);
		// Play switches scenes after a delay: still MainMenu at 0.1 s, MissionSelection by 0.2 s.
		Run("click MainMenu Play", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitPanelAndClosesSettings()
	{
		Start("MainMenu");
		Run("key Escape");
		Assert.NotNull(Find("QuitUI(Clone)"));
		Run("key Escape");
		Assert.Null(Find("QuitUI(Clone)"));
		Run("click MainMenu CrossPressed");
		Assert.NotNull(Find("QuitUI(Clone)"));
		// With settings open, Escape closes settings rather than reopening the quit panel.
		Run("key Escape", "click MainMenu settingPressed", "wait 0.3", "key Escape");
		Assert.Null(Find("Settings(Clone)"));
		Assert.Null(Find("QuitUI(Clone)"));
	}

	[Fact]
	public void SettingsStoreMusicSoundAndSensitivityAcrossARestart()
	{
		Start("MainMenu");
		// A stored 1 means off: music 1 stops the menu source and shows btnOff, and 0 turns it
		// back on.
		Run("click MainMenu settingPressed", "wait 0.3", "click \"Settings(Clone)\" MusicClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.False(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("btnOff", Find("Music").GetComponent<UISprite>().spriteName);
		Run("click \"Settings(Clone)\" MusicClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Run("click \"Settings(Clone)\" SoundClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("btnOff", Find("Sound").GetComponent<UISprite>().spriteName);
		// BackPressed closes the panel only after a delay of up to 0.1 s.
		Run("set Sensitivity value 0.4", "click \"Settings(Clone)\" OnSliderChange", "click \"Settings(Clone)\" MusicClicked", "click \"Settings(Clone)\" BackPressed");
		Assert.NotNull(Find("Settings(Clone)"));
		Run("wait 0.1");
		Assert.Null(Find("Settings(Clone)"));

		Log();
		// Reassigning the path clears the stub's cache, so the values come back from the file.
		PlayerPrefs.Path = prefsFile;
		Start("MainMenu");
		Run("click MainMenu settingPressed", "wait 0.3");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("sensitivity"));
		Assert.False(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("btnOff", Find("Sound").GetComponent<UISprite>().spriteName);
		// Sound is stored as off, so opening settings plays no click.
		Assert.DoesNotContain("plays \"click\"", Log());
	}

	[Fact]
	public void QuitPanelQuitsClosesAndOpensTheOtherGames()
	{
		Start("MainMenu");
		// The three game buttons each open a store page and No closes the panel; only Yes sets
		// Engine.quit.
		Run("click MainMenu CrossPressed", "click \"QuitUI(Clone)\" Game1Pressed", "click \"QuitUI(Clone)\" Game2Pressed", "click \"QuitUI(Clone)\" Game3Pressed", "click \"QuitUI(Clone)\" NoPressed");
		string log = Log();
		for (int game = 1; game <= 3; game++) Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game" + game, log);
		Assert.Null(Find("QuitUI(Clone)"));
		Assert.False(Engine.quit);
		Run("click MainMenu CrossPressed", "click \"QuitUI(Clone)\" YesPressed");
		Assert.True(Engine.quit);
	}
}
