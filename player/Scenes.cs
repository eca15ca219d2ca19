// Stands in for the game's scene files (Title, chrScene, Game): builds each scene's objects in code
// and wires the fields of the game's own classes as the scene files would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Title () {
		Make ("Main Camera").AddComponent<Camera> ();
		TestGUI gui = Make ("TestGUI").AddComponent<TestGUI> ();
		// Panels start inactive, so they and everything under them stay out of Screen,
		// GameObject.Find and the click command until something calls SetActive (true) on them.
		gui.panelObj = Panel ("ExitPanel", null);
		gui.txtObj = Label ("ExitMessage", 0, 0, gui.panelObj.transform, "Press back again to exit").gameObject;
		Text best = Label ("BestScore", 0, 2);
		// The label and its bestScore component share one object, and the component is handed that
		// same Text to write into.
		best.gameObject.AddComponent<bestScore> ().resultBestScore = best;
		// The lambda looks up GameManager only at click time, so it uses whichever instance
		// Singleton finds or creates then.
		Button ("Play", 0, 0, () => Singleton<GameManager>.GetInstance ().Restart ());
		Button ("Characters", 0, -1.5f, gui.gotoCharacter);
		Make ("FBinit").AddComponent<FBinit> ();
		Sounds ();
	}

	public static void Characters () {
		CharacterMng mng = Make ("CharacterMng").AddComponent<CharacterMng> ();
		Button character = Button ("Character", 0, 0.5f, mng.chrClick);
		mng.chrObj = character.gameObject;
		mng.chrImg = mng.chrObj.AddComponent<Image> ();
		// Each sprite is named so that Screen and the tests can tell which one chrImg shows. The
		// field fivth is wired under the name fifth.
		mng.first = new Sprite { name = "first" };
		mng.second = new Sprite { name = "second" };
		mng.third = new Sprite { name = "third" };
		mng.fourth = new Sprite { name = "fourth" };
		mng.fivth = new Sprite { name = "fifth" };
		mng.sixth = new Sprite { name = "sixth" };
		mng.chrImg.sprite = mng.first;
		mng.scoretxt2 = Label ("Required", 0, -1.5f);
		mng.msgObj = Panel ("Message", null);
		mng.scoretxt = Label ("MessageScore", 0, 0, mng.msgObj.transform);
		Button ("Close", 0, -1, () => mng.msgObj.SetActive (false), mng.msgObj.transform);
		Button ("Left", -2, 0.5f, mng.left);
		Button ("Right", 2, 0.5f, mng.right);
	}

	/// <summary>
	/// The screen is 5.625 wide (x from -2.8125) and 10 high. A stand is 1 wide with its top at
	/// y -2, the player's feet; the stick grows 2 a second at the start.
	/// </summary>
	public static void Game () {
		// The width is 2 × aspect × orthographicSize = 2 × 0.5625 × 5 = 5.625, the same value
		// Stand.ScreenWidth computes, so the left edge is at x -2.8125.
		Camera camera = Make ("Main Camera").AddComponent<Camera> ();
		camera.orthographicSize = 5;
		camera.aspect = 0.5625f;
		Startapp startapp = camera.gameObject.AddComponent<Startapp> ();
		startapp.panelObj = Panel ("ExitPanel", null);
		startapp.txtObj = Label ("ExitMessage", 0, 0, startapp.panelObj.transform, "Press back again to exit").gameObject;

		GameUI ui = Make ("GameUI").AddComponent<GameUI> ();
		ui.scoreText = Label ("Score", 0, 4);
		ui.gameOverPanel = Panel ("GameOver", null);
		Transform over = ui.gameOverPanel.transform;
		ui.resultScore = Label ("Result", 0, 2, over);
		ui.resultBestScore = Label ("Best", 0, 1, over);
		// Play, Home and Share get no listener here, because Button skips AddListener when click
		// is null.
		ui.playButton = Button ("Play", -1, 0, null, over);
		ui.homeButton = Button ("Home", 1, 0, null, over);
		ui.gameObject.AddComponent<Sharing> ().shareButton = Button ("Share", -1, -1, null, over);
		Button ("Rate", 1, -1, startapp.Rate, over);
		Button ("Pause", 2, 4.5f, () => Singleton<GameManager>.GetInstance ().Pause ());
		Button ("Resume", 2, 3.5f, () => Singleton<GameManager>.GetInstance ().Resume ());
		Button ("Quit", 2, 2.5f, () => Singleton<GameManager>.GetInstance ().Quit ());

		// x -2.7125 is 0.1 in from the left edge at -2.8125, so the player stands on the first
		// stand.
		PlayerController player = Make ("Player", -2.7125f, -2).AddComponent<PlayerController> ();
		player.gameObject.AddComponent<Animator> ();
		player.gameUI = ui;
		player.WatchAdPanel = Panel ("WatchAd", null);
		Transform watchAd = player.WatchAdPanel.transform;
		Button ("Watch", 0, 0, player.watchAd, watchAd);
		Button ("Cancel", 0, -1, player.cancelAndOver, watchAd);
		player.loadingAd = Panel ("Loading", watchAd);
		player.loadingError = Panel ("LoadingError", watchAd);

		// x -2.3125 is the left edge plus 0.5, which is the right edge of a 1-wide stand centred
		// on the screen edge, so the stick pivots at the gap.
		player.rotator = Make ("Rotator", -2.3125f, -2).AddComponent<Rotator> ();
		player.rotator.player = player;
		// At local (0,0) the stick sits on the rotator's pivot, so turning the rotator swings the
		// stick about that point. Its collider is 0.1 wide and 5 high.
		GameObject stick = Make ("Stick", 0, 0, player.rotator.transform);
		stick.AddComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 5);
		player.stick = stick.AddComponent<StickController> ();
		player.stick.rotator = player.rotator;

		player.standSpawner = Make ("StandSpawner").AddComponent<StandSpawner> ();
		// The prefab is centred at y -3 and its collider is 2 high, which puts its top at y -2.
		player.standSpawner.stand = Make ("Stand", 0, -3);
		player.standSpawner.stand.AddComponent<Stand> ();
		player.standSpawner.stand.AddComponent<BoxCollider2D> ().size = new Vector2 (1, 2);
		// The prefab is an asset, not a live object of the scene.
		Engine.objects.Remove (player.standSpawner.stand);
		// Near and Far bound the x at which new stands are centred; the tests expect the pending
		// stand to lie between 0.2 and 1.6.
		player.standSpawner.neareast = Make ("Near", 0.2f, -3).transform;
		player.standSpawner.farthest = Make ("Far", 1.6f, -3).transform;

		Make ("InputController").AddComponent<InputController> ().stick = player.stick;
		Sounds ();
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y end up relative to the parent, and the
	/// world position that the parent setter keeps is overwritten.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject Panel (string name, Transform parent) {
		GameObject panel = Make (name, 0, 0, parent);
		panel.SetActive (false);
		return panel;
	}

	static Text Label (string name, float x, float y, Transform parent = null, string text = "") {
		Text label = Make (name, x, y, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Button Button (string name, float x, float y, Action click, Transform parent = null) {
		Button button = Make (name, x, y, parent).AddComponent<Button> ();
		if (click != null) {
			button.onClick.AddListener (click);
		}
		return button;
	}

	/// <summary>
	/// The clips are named so that the AudioSource stub logs lines such as "PlayOneShot score",
	/// which the tests count.
	/// </summary>
	static void Sounds () {
		SoundManager sounds = Make ("SoundManager").AddComponent<SoundManager> ();
		sounds.clickSound = new AudioClip { name = "click" };
		sounds.gameOverSound = new AudioClip { name = "gameover" };
		sounds.fallSound = new AudioClip { name = "fall" };
		sounds.deadSound = new AudioClip { name = "dead" };
		sounds.scoreSound = new AudioClip { name = "score" };
	}
}
