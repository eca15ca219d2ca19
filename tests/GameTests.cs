/*
 * Runs the game headless through Player.Command as if commands were typed, then checks what the
 * stubs leave behind: the active objects and their labels, the PlayerPrefs file and the console
 * lines that the logging stubs print. xUnit makes a new class instance for each test, so the
 * constructor's temp prefs file, captured console and Player.Boot give every test a fresh start,
 * and Dispose removes the file. The helpers press, hold and wait, and Cross turns a wanted stick
 * length into a hold.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests : IDisposable {
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// GetTempFileName creates an empty file, which PlayerPrefs reads as holding no keys, so every
	/// test starts with a best score of 0.
	/// </summary>
	readonly string prefs = Path.GetTempFileName ();

	public GameTests () {
		PlayerPrefs.path = prefs;
		// Capture starts before Boot so that the Title scene's own log lines, such as the Facebook
		// login, are counted too.
		Console.SetOut (output);
		Player.Boot ();
	}

	public void Dispose () {
		File.Delete (prefs);
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Player.Command (command);
		}
	}

	// Holds the screen until the stick is that long (2 a second at the start), then waits out the walk.
	static void Cross (float length) {
		// Cross (3) holds for 1.5 s, and the 3 s wait covers the 0.5 s rotation and then the walk.
		Do ("hold " + (length / 2).ToString (CultureInfo.InvariantCulture), "wait 3");
	}

	// Starts a run at that score and misses the next stand with a short hold.
	static void PlayAndMiss (int score) {
		Do ("click Play");
		// The score is set after Play, which restarts the run. A 0.4 stick from the rotator at
		// -2.3125 ends far short of any stand centred at 0.2 or beyond.
		Manager.score = score;
		Cross (0.4f);
	}

	static string Label (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }
	static string Sprite () { return GameObject.Find ("Character").GetComponent<Image> ().sprite.name; }
	static bool Shown (string name) { return GameObject.Find (name) != null; }
	static GameManager Manager { get { return Singleton<GameManager>.GetInstance (); } }
	static StandSpawner Spawner { get { return GameObject.Find ("StandSpawner").GetComponent<StandSpawner> (); } }
	/// <summary>
	/// Splitting on the text gives one more piece than there are occurrences: two hits give three
	/// pieces and a count of 2.
	/// </summary>
	int Count (string text) { return output.ToString ().Split (text).Length - 1; }

	[Fact]
	public void TitleShowsTheBestScoreLogsInOnceAndLeadsToTheScenes () {
		Assert.Equal ("Best Score:0", Label ("BestScore"));
		GameManager manager = Manager;
		Do ("click Characters");
		Assert.Equal ("chrScene", Engine.scene);
		Do ("back");
		Assert.Equal ("Title", Engine.scene);
		Assert.Equal (1, Count ("FB.LogInWithReadPermissions public_profile,email,user_friends"));
		Do ("click Play");
		Assert.Equal ("Game", Engine.scene);
		// Getting the same GameManager after two scene loads shows that DontDestroyOnLoad kept it.
		Assert.Same (manager, Manager);
	}

	[Fact]
	public void BackShowsTheExitMessageAndASecondPressQuits () {
		Do ("back");
		Assert.True (Shown ("ExitMessage"));
		Do ("wait 3.1");
		Assert.False (Shown ("ExitMessage"));
		Do ("back");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BackQuitWindowClosesAfterFiveSeconds () {
		// 5.1 s passes the window, so the second back shows the message again instead of quitting.
		Do ("click Play", "back", "wait 5.1", "back");
		Assert.False (Engine.quit);
		Assert.True (Shown ("ExitMessage"));
		Do ("back");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void CharactersStepAndShowTheRequiredScore () {
		Do ("click Characters", "click Right");
		Assert.Equal ("second", Sprite ());
		Assert.Equal ("150", Label ("Required"));
		Do ("click Character");
		Assert.Equal ("150", Label ("MessageScore"));
		Do ("click Close", "click Left", "click Character");
		Assert.Equal ("Title", Engine.scene);
	}

	[Fact]
	public void CharacterIndexStaysWithinOneAndSix () {
		Do ("click Characters", "click Left");
		Assert.Equal ("first", Sprite ());
		Assert.Equal ("", Label ("Required"));
		// Six presses from the first character would go past the sixth, so the index stops there.
		Do (Enumerable.Repeat ("click Right", 6).ToArray ());
		Assert.Equal ("sixth", Sprite ());
		Do ("click Character");
		Assert.Equal ("350", Label ("MessageScore"));
	}

	[Fact]
	public void AHoldThatReachesTheNextStandScoresAndShiftsTheStands () {
		Do ("click Play");
		GameObject next = Spawner.nextStand, pending = Spawner.pendingStand;
		// A stick as long as the distance from the rotator to the next stand's centre ends the
		// walk at that centre.
		Cross (next.transform.position.x - GameObject.Find ("Rotator").transform.position.x);
		Assert.Equal ("1", Label ("Score"));
		Assert.Equal (1, Count ("PlayOneShot score"));
		Assert.Same (next, Spawner.currentStand);
		Assert.Same (pending, Spawner.nextStand);
		// -2.8125 is half of the 5.625 screen width, so the stand just crossed to now sits at the
		// screen's start.
		Assert.Equal (-2.8125f, next.transform.position.x, 3);
		Assert.InRange (pending.transform.position.x, 0.2f, 1.6f);
		// Three clones remain: current, next and pending. The old stand was destroyed after its
		// 0.5 s slide, within the wait.
		Assert.Equal (3, Engine.objects.Count (o => o.name == "Stand(Clone)"));
		Assert.Equal (0, GameObject.Find ("Stick").transform.localScale.y);
		Assert.Equal (-2.7125f, GameObject.Find ("Player").transform.position.x, 3);
		Assert.True (Manager.isGrowable);
	}

	[Theory]
	[InlineData (0.5f, -0.01f, 1)]
	[InlineData (0.5f, 0.01f, 0)]
	[InlineData (-0.5f, 0.01f, 1)]
	[InlineData (-0.5f, -0.01f, 0)]
	public void TheWalkMustEndStrictlyInsideTheNextStand (float side, float edgePastLanding, int score) {
		Do ("click Play");
		Transform next = Spawner.nextStand.transform;
		// The stick of 3 ends at landing. With side 0.5 the stand's left edge sits at landing plus
		// edgePastLanding, so -0.01 leaves the landing 0.01 inside and scores 1. With side -0.5
		// the right edge sits there instead, and it takes +0.01 to contain the landing.
		float landing = GameObject.Find ("Rotator").transform.position.x + 3;
		next.position = new Vector3 (landing + side * next.localScale.x + edgePastLanding, next.position.y, 0);
		Cross (3);
		Assert.Equal (score, Manager.score);
		Assert.Equal (score == 0, Shown ("GameOver"));
	}

	[Theory]
	[InlineData (0, 0.5f, 0.9f, 0.4f)]
	[InlineData (51, 0f, 0.2f, 1.4f)]
	public void StandsNarrowAndTheStickSpeedsUpWithScore (int score, float narrowest, float widest, float speed) {
		Do ("click Play");
		Manager.score = score;
		for (int i = 0; i < 20; i++) {
			Assert.InRange (Spawner.SpawnStand (0).transform.localScale.x, narrowest, widest);
		}
		Do ("hold 1");
		// After a 1 s hold the scale is 0.4 at score 0; with the collider 5 high, that is the
		// starting growth of 2 a second.
		Assert.Equal (speed, GameObject.Find ("Stick").transform.localScale.y, 2);
	}

	[Fact]
	public void AMissEndsTheRunWithTheGameOverPanel () {
		PlayAndMiss (3);
		Assert.True (Manager.isGameOver);
		Assert.Equal ("3", Label ("Result"));
		Assert.Equal ("3", Label ("Best"));
		// Below -6 is past the bottom of the 10-high screen at -5, so the player has fallen.
		Assert.True (GameObject.Find ("Player").transform.position.y < -6);
		Assert.Equal (1, Count ("PlayOneShot fall"));
		Assert.Equal (1, Count ("PlayOneShot dead"));
	}

	[Fact]
	public void BestScoreIsSavedOnlyWhenBeatenAndReadAfterARestart () {
		PlayerPrefs.SetInt ("BestScore", 5);
		Player.Boot ();
		Assert.Equal ("Best Score:5", Label ("BestScore"));
		PlayAndMiss (4);
		Assert.Equal (5, PlayerPrefs.GetInt ("BestScore"));
		PlayAndMiss (6);
		Player.Boot ();
		Assert.Equal ("Best Score:6", Label ("BestScore"));
	}

	[Fact]
	public void AFinishedVideoRevivesOncePerRun () {
		PlayAndMiss (11);
		Assert.False (Manager.isGameOver);
		Do ("click Watch", "video finished", "wait 1");
		Assert.False (Shown ("WatchAd"));
		Assert.Equal ("12", Label ("Score"));
		Cross (0.4f);
		Assert.False (Shown ("WatchAd"));
		Assert.True (Shown ("GameOver"));
	}

	[Fact]
	public void ReviveNeedsAScoreAboveTenAndEndsOnSkipOrCancel () {
		PlayAndMiss (10);
		Assert.True (Shown ("GameOver"));
		PlayAndMiss (11);
		Do ("click Watch", "video skipped", "wait 1");
		Assert.True (Shown ("GameOver"));
		PlayAndMiss (11);
		Do ("click Watch", "video failed");
		Assert.True (Shown ("WatchAd"));
		Do ("click Cancel", "wait 1");
		Assert.False (Shown ("WatchAd"));
		Assert.True (Shown ("GameOver"));
	}

	[Fact]
	public void GameOverPanelSharesRatesPlaysAgainAndGoesHome () {
		// Sound is turned off before the run, so not a single PlayOneShot line may appear.
		Manager.soundOn = false;
		PlayAndMiss (3);
		Do ("click Share", "click Rate");
		Assert.Contains ("My current score is: 3", output.ToString ());
		Assert.Contains ("OpenURL market://details?id=", output.ToString ());
		Do ("click Play");
		Assert.False (Shown ("GameOver"));
		Assert.Equal ("0", Label ("Score"));
		Cross (0.4f);
		Do ("click Home");
		Assert.Equal ("Title", Engine.scene);
		Assert.Equal (0, Count ("PlayOneShot"));
	}

	[Fact]
	public void PauseStopsTimeAndTheBannerUntilResume () {
		// While paused, timeScale is 0, so every frame's deltaTime is 0 and the hold advances no
		// tween.
		Do ("click Play", "click Pause", "hold 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Count ("BannerView.Hide"));
		Assert.True (Manager.isGrowable);
		Do ("click Resume", "hold 0.2", "click Pause");
		float angle = GameObject.Find ("Rotator").transform.eulerAngles.z;
		Do ("wait 2");
		Assert.Equal (angle, GameObject.Find ("Rotator").transform.eulerAngles.z);
		Assert.False (Shown ("GameOver"));
		Do ("click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (3, Count ("BannerView.Show"));
		Do ("wait 3", "click Home");
		Assert.Equal ("Title", Engine.scene);
	}

	[Fact]
	public void AGameStartsItsAdsAndAGameOverCountsForThem () {
		Do ("click Play");
		Assert.Equal (1, Count ("BannerView.Show"));
		Assert.Equal (1, Count ("InterstitialAd.LoadAd"));
		Cross (0.4f);
		Assert.Equal (1, Count ("BannerView.Hide"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AdsCount"));
	}

	[Fact]
	public void AdsCountRunsACycleOfNineGameOvers () {
		Do ("click Play");
		// Nine crosses with a 0.4 stick give nine game overs, each followed by Play.
		for (int i = 0; i < 9; i++) {
			Cross (0.4f);
			Do ("click Play");
		}
		Assert.Equal (2, Count ("StartAppWrapper.showAd"));
		Assert.Equal (1, Count ("Advertisement.Show video"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AdsCount"));
	}
}
