using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public  class GameUI : MonoBehaviour {

	public GameObject gameOverPanel;
	public Button playButton;
	public Button homeButton;
	public Text scoreText;
	public Text resultScore;
	public Text resultBestScore;

	public int counter;
	private int adsCounter;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	

	void Awake()
	{
		if (!Advertisement.isInitialized)
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
		}
	}

	void Start () {

		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		RequestInterstitial ();

		gameOverPanel.SetActive (false);
		SetupButton ();
		scoreText.text = ""+Singleton<GameManager>.GetInstance ().score;
	}
	
	/// <summary>
	/// Polls GameManager every frame, so the label follows Score() without a callback.
	/// </summary>
	void Update () {
		SetScoreText (Singleton<GameManager>.GetInstance().score);
	}

	
	public void SetScoreText(int score) {
		scoreText.text = ""+score;
	}

	void SetupButton(){
		playButton.onClick.AddListener(delegate {Restart();});
		homeButton.onClick.AddListener(delegate {Quit();});
	}

	void Restart() {
		Singleton<GameManager>.GetInstance().Restart();
	}

	void Quit() {
		Singleton<GameManager>.GetInstance().Quit();
	}
	
	/// <summary>
	/// The ad cadence lives in PlayerPrefs "AdsCount" and survives restarts. Counts 0 to 7 rise by
	/// one per game over, and counts 2 and 5 also show the StartApp ad. At 8 a Unity Ads video
	/// plays and the count resets to 0, giving a cycle of nine game overs.
	/// </summary>
	public void GameOver() {
		adsCounter = PlayerPrefs.GetInt ("AdsCount");

		if (adsCounter == 8) 
		{
			StartCoroutine(ShowAdWhenReady());
			adsCounter = 0;
			PlayerPrefs.SetInt("AdsCount", adsCounter);
		}
		
		else if (adsCounter <= 7) 
		{
			if(adsCounter == 2 || adsCounter == 5)
			{
				StartApp.StartAppWrapper.showAd ();
				// Loads the next ad right after showing one, so it is ready at the next trigger.
				StartApp.StartAppWrapper.loadAd ();
			}

			adsCounter+=1;
			
			PlayerPrefs.SetInt("AdsCount", adsCounter);

		}
		gameOverPanel.SetActive (true);
		resultScore.text = ""+Singleton<GameManager>.GetInstance().score;
		resultBestScore.text = "" + Singleton<GameManager>.GetInstance().bestScore;
	}


	/// <summary>
	/// Checks every 0.5 s until Unity Ads is initialized and has an ad ready. If none ever becomes
	/// ready, it keeps waiting.
	/// </summary>
	IEnumerator ShowAdWhenReady()
	{
		while(!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			yield return new WaitForSeconds(0.5f);
		}		
		Advertisement.Show();
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";		
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest
			.Builder()
				.Build();
		// Load the interstitial with the request.
		
		interstitial.LoadAd(request);
	}
}
