/*
 * Holds the run's pause, game-over and score state that other scripts read through the singleton,
 * and keeps the best score in PlayerPrefs under "BestScore". Pause sets Time.timeScale to 0, and
 * Resume and Quit set it back to 1. Pause and Resume also call HideAd and ShowAd on the Startapp
 * component of the object named "Main Camera". GameOver has to run before Restart or Quit, because
 * those reset score, and SaveData compares the current score with the best.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class GameManager : Singleton<GameManager>
{
	public bool isPause ;
	public bool isGameOver ;
	public GameObject txtObj ;
	public GameObject panelObj ;
	public int score ;
	public int bestScore ; 
	public int counter;
	public Text mytext ;
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private int adsCounter;
	private bool exitpressed;
	public Texture2D labelTexture;
	private GUIStyle mylabel;
	public bool soundOn = true;
	public bool isGrowable = true;
	
	void Start() {
		// Defaults to 0 on first launch, so any positive score at the first game over becomes the
		// new best.
		bestScore = PlayerPrefs.GetInt("BestScore", 0);
		mytext = transform.GetComponent<Text>();
	}
	
	
	// Update is called once per frame
	void Update () {
	

	}

	/// <summary>
	/// As a coroutine it only runs through StartCoroutine. It shows both objects for delay seconds,
	/// then clears exitpressed, and zeroes counter 4 seconds later.
	/// </summary>
	private IEnumerator ShowMessage(string message, float delay)
	{
		txtObj.SetActive (true);
		panelObj.SetActive (true);

		Debug.LogError ("SHowMessage");
		yield return new WaitForSeconds(delay);
		txtObj.SetActive (false);
		panelObj.SetActive (false);
		exitpressed = false;
		yield return new WaitForSeconds(4f);
		counter = 0;
	}
	
	public void OnGUI(){
	}
	
	public void Restart() {
		isGameOver = false;
		// Sets isGrowable again, since StickController.StopScale clears it during play.
		isGrowable = true;
		score = 0;
		Singleton<SoundManager>.GetInstance().MakeClickSound();

		Application.LoadLevel("Game");
	}
	
	public void hideBanner(){
	}
	
	public void ShowBanner(){
	}

	public void Pause() {
		GameObject.Find ("Main Camera").GetComponent<Startapp>().HideAd ();
		isPause = true;
		Time.timeScale = 0;
		Singleton<SoundManager>.GetInstance().MakeClickSound();
	}

	public void Resume() {
		GameObject.Find ("Main Camera").GetComponent<Startapp>().ShowAd ();

		isPause = false;
		Time.timeScale = 1f;
		Singleton<SoundManager>.GetInstance().MakeClickSound();
	}

	public void Quit() {

		isPause = false;
		isGameOver = false;
		score = 0;
		Time.timeScale = 1f;
		Singleton<SoundManager>.GetInstance().MakeClickSound();
		Application.LoadLevel("Title");
	}


	
	public void GameOver() {
		GameObject.Find ("Main Camera").GetComponent<Startapp>().HideAd ();

		isGameOver = true;
		SaveData();

		Singleton<SoundManager>.GetInstance().MakeGameOverSound();
		
	}

	private void SaveData() {
		// Strictly greater, so a tie stores nothing. A score of 12 against a best of 12 leaves the
		// saved value alone.
		if(score > bestScore) {
			bestScore = score;
			PlayerPrefs.SetInt("BestScore", bestScore);
		}
	}

	public void Score() {
		score++;
	}

	public int GetScore() {
		return score;
	}
}
