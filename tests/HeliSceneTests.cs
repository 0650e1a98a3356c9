/*
 * Drives the HeliScene through the shared host in GameTest: each case starts the scene, advances
 * the clock with wait commands, changes fields with set or calls methods directly, then checks
 * objects found by name, label text and the printed log. Timings are checked as windows between
 * two waits, so moving an intro, tutorial or crash delay out of its window fails at that bracket.
 * Tutorial flags, unlocked levels and the selected level carry over between Start calls inside one
 * case, because GameTest resets prefs and the GameController only in its constructor.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HeliSceneTests : GameTest
{
	/// <summary>
	/// The expected text gains a leading space once little time is left, as in " 00:09" against
	/// "04:58".
	/// </summary>
	static string TimeLabel() { return Find("Time").GetComponent<UILabel>().text; }
	static SceneController Scene() { return Find("SceneController").GetComponent<SceneController>(); }

	/// <summary>
	/// Marking both tutorials seen keeps them from freezing time; 5.5 s is past the point, between
	/// 4.9 and 5.2 s, where the intro camera gives way to play.
	/// </summary>
	static void StartPastTutorials()
	{
		PlayerPrefs.SetInt("tut1", 1);
		PlayerPrefs.SetInt("tut2", 1);
		Start("HeliScene");
		Run("wait 5.5");
	}

	[Fact]
	public void TheLevelLoadsThenStartsAndTheClockCountsDown()
	{
		Start("HeliScene");
		LevelMetaGamePlay meta = Find("Level1 Meta").GetComponent<LevelMetaGamePlay>();
		Assert.Null(Find("Level2 Meta"));
		// 300 seconds is five minutes, so the label reads 04:5x shortly after play begins.
		Assert.Equal(300, Scene().totalTime);
		Assert.Same(meta.target.gameObject, Find("Helicopter").GetComponent<HeliController>().target);
		Assert.Equal(meta.firstcamTransform.position, Find("Intro Camera").transform.position);
		// Loading is shown at 1.9 s and gone by 2.1 s; the intro camera stays until between 4.9
		// and 5.2 s, when Controls and the play camera take over.
		Run("wait 1.9");
		Assert.NotNull(Find("Loading"));
		Run("wait 0.2");
		Assert.Null(Find("Loading"));
		Run("wait 2.8");
		Assert.Null(Find("Controls"));
		Assert.NotNull(Find("Intro Camera"));
		Run("wait 0.3");
		Assert.NotNull(Find("Controls"));
		Assert.Null(Find("Intro Camera"));
		Assert.Same(Find("Play Camera").GetComponent<Camera>(), Camera.main);
		Run("wait 1.5");
		Assert.Matches("^04:5[0-9]$", TimeLabel());
		// Lowering totalTime mid-run takes effect on the next update, leaving under ten seconds on
		// the label.
		Run("set SceneController totalTime 10", "wait 1");
		Assert.Matches("^ 00:0[0-9]$", TimeLabel());
	}

	[Fact]
	public void EachTutorialShowsOnceWithTimeFrozen()
	{
		Start("HeliScene");
		// 7.2 s is past the intro, and the open tutorial holds timeScale at 0 until HideTut.
		Run("wait 7.2");
		Assert.NotNull(Find("Tutorial1"));
		Assert.Equal(0, Time.timeScale);
		Run("click UIController HideTut");
		Assert.Null(Find("Tutorial1"));
		Assert.Equal(1, Time.timeScale);

		// Level 2 loads its own meta; tut1 is already stored as seen, so only Tutorial2 appears.
		Game.SelectedLevel = 2;
		Start("HeliScene");
		Run("wait 7.2");
		Assert.NotNull(Find("Level2 Meta"));
		Assert.Null(Find("Tutorial1"));
		Assert.NotNull(Find("Tutorial2"));
		Run("click UIController HideTut");

		// Both flags are now stored, so no tutorial opens and time keeps running.
		Start("HeliScene");
		Run("wait 7.2");
		Assert.Null(Find("Tutorial1"));
		Assert.Null(Find("Tutorial2"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheHoseFollowsTheSwitchTheArrowTheTargetAndDestroyPushes()
	{
		Start("HeliScene");
		// The wait lets an update copy the switch onto both emitters.
		Run("set Helicopter isFireOn true", "wait 0.1");
		Assert.True(Find("Water").GetComponent<ParticleEmitter>().emit);
		Assert.True(Find("Spray").GetComponent<ParticleEmitter>().emit);
		Run("set Helicopter isFireOn false", "wait 0.1");
		Assert.False(Find("Water").GetComponent<ParticleEmitter>().emit);
		Vector3 toTarget = Find("Fire").transform.position - Find("Arrow").transform.position;
		// The arrow's yaw must equal atan2(x, z) in degrees, so 0 points along +z and 90 along +x;
		// checked to two decimals.
		Assert.Equal(Math.Atan2(toTarget.x, toTarget.z) * 180 / Math.PI, Find("Arrow").transform.eulerAngles.y, 2);
		Vector3 p0 = Find("Helicopter").transform.position;
		Run("set Helicopter destroy true", "wait 0.5");
		Vector3 p1 = Find("Helicopter").transform.position;
		Run("wait 0.5");
		Vector3 p2 = Find("Helicopter").transform.position;
		// The helicopter must rise and move further in the second half-second than the first, so
		// the push keeps speeding it up.
		Assert.True(p1.y > p0.y && (p2 - p1).magnitude > (p1 - p0).magnitude);
	}

	[Fact]
	public void RescuingStepsTheFireDownAndCompletesTheLevelOnce()
	{
		StartPastTutorials();
		SceneController scene = Scene();
		scene.incrementRescued();
		// The first call raises rescued from 0 to 0.02.
		Assert.Equal(0.02f, scene.rescued, 4);
		while (scene.rescued < 50) scene.incrementRescued();
		Assert.Equal("50", Find("Rescued").GetComponent<UILabel>().text);
		Assert.False(Find("Fire Big").GetComponent<ParticleSystem>().enableEmission);
		Assert.NotNull(Find("Fire Medium"));
		while (scene.rescued < 80) scene.incrementRescued();
		Assert.False(Find("Fire Medium").GetComponent<ParticleSystem>().enableEmission);
		Assert.NotNull(Find("Fire Small"));
		while (scene.rescued < 95) scene.incrementRescued();
		Assert.False(Find("Fire Small").GetComponent<ParticleSystem>().enableEmission);
		Assert.Null(Find("LevelComplete"));
		while (scene.rescued < 100) scene.incrementRescued();
		// One extra call at 100 must not complete the level a second time; the log holds a single
		// Completed line.
		scene.incrementRescued();
		Run("wait 0.1");
		Assert.NotNull(Find("LevelComplete"));
		Assert.Null(Find("Controls"));
		Assert.Equal("100", Find("Rescued").GetComponent<UILabel>().text);
		Assert.Single(Regex.Matches(Log(), "LevelStatus / Completed"));
		Assert.Equal(2, Game.getUnlockedLevels());
	}

	[Fact]
	public void RunningOutOfTimeEndsTheGameOnce()
	{
		StartPastTutorials();
		// With 2 seconds left, GameOver is absent at 1.5 s and shown by 2.0 s; the label then
		// stays at " 00:00" and Failed is logged once.
		Run("set SceneController totalTime 2", "wait 1.5");
		Assert.Null(Find("GameOver"));
		Run("wait 0.5");
		Assert.NotNull(Find("GameOver"));
		Assert.Equal(" 00:00", TimeLabel());
		Run("wait 2");
		Assert.Equal(" 00:00", TimeLabel());
		Assert.Single(Regex.Matches(Log(), "LevelStatus / Failed"));
	}

	[Fact]
	public void ACrashLosesTheRotorsAndEndsTheGameOnce()
	{
		StartPastTutorials();
		GameObject heli = Find("Helicopter");
		// AddForce hides the controls at once; the helicopter is below 10 after 1 s, the blast
		// plays by 1.5 s, the rotors come loose between 2.9 and 3.1 s and are gone by 4.1 s, and
		// GameOver comes between 5.4 and 5.8 s.
		heli.SendMessage("AddForce");
		Assert.Null(Find("Controls"));
		Run("wait 1");
		Assert.True(heli.transform.position.y < 10);
		Run("wait 0.5");
		Assert.Contains("Audio: Helicopter plays \"blast\" once", Log());
		Run("wait 1.4");
		Assert.Same(heli.transform, Find("Rotor").transform.parent);
		Run("wait 0.2");
		Assert.Null(Find("Rotor").transform.parent);
		Assert.NotNull(Find("Heli Fire"));
		Run("wait 1");
		Assert.Null(Find("Rotor"));
		Assert.Null(Find("Tail Rotor"));
		Run("wait 1.3");
		Assert.Null(Find("GameOver"));
		Run("wait 0.4");
		Assert.NotNull(Find("GameOver"));
		Run("wait 5");
		Assert.Single(Regex.Matches(Log(), "LevelStatus / Failed"));

		StartPastTutorials();
		// Without the ground the crash ends only between 9.9 and 10.1 s after the push.
		Find("Ground").SetActive(false);
		Find("Helicopter").SendMessage("AddForce");
		Run("wait 9.9");
		Assert.Null(Find("GameOver"));
		Run("wait 0.2");
		Assert.NotNull(Find("GameOver"));
		Log();

		StartPastTutorials();
		// Setting rescued to 100 and calling once completes the level, after which a crash no
		// longer fails it.
		Scene().rescued = 100;
		Scene().incrementRescued();
		Find("Helicopter").SendMessage("AddForce");
		Run("wait 6");
		Assert.Null(Find("GameOver"));
		Assert.DoesNotContain("LevelStatus / Failed", Log());

		StartPastTutorials();
		// The clock runs out at 1 s, while the crash begun at 0.6 s is still falling; the level
		// must still fail only once.
		Run("set SceneController totalTime 1", "wait 0.6");
		Find("Helicopter").SendMessage("AddForce");
		Run("wait 6");
		Assert.Single(Regex.Matches(Log(), "LevelStatus / Failed"));
	}
}
