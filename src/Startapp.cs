/*
 * Shows a bottom banner ad while this object lives and lets the Android back key quit only when
 * pressed twice in a short window. Start creates and loads the banner, HideAd and ShowAd toggle
 * it, and OnDestroy releases it. Update counts back presses and starts ShowMessage, which shows a
 * prompt and later resets the count.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Startapp : MonoBehaviour
{

	BannerView bannerView;
	private string adUnitId = "YOUR_AD_UNIT_ID";
	public GameObject txtObj, panelObj;
	bool exitpressed;
	public int counter = 0;
	// Use this for initialization
	void Start()
	{
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	void OnDestroy()
	{
		bannerView.Destroy();
	}

	// Update is called once per frame
	void Update()
	{

		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Debug.LogError("UNityBACKBRESSEDDDDDDDD");
				Debug.LogError("Counter" + counter);
				// A first press raises counter to 1, so a second press quits unless ShowMessage
				// has reset it.
				if (counter > 0)
				{
					Debug.LogError("QUITTTTTTTT");
					Application.Quit();
				}
				else
				{
					exitpressed = true;
					StartCoroutine(ShowMessage("", 3));
					Debug.LogError("PRESS AGAIN FOR EXIT");
					counter = counter + 1;
				}
			}
		}

	}

	public void HideAd()
	{
		bannerView.Hide();
	}
	public void ShowAd()
	{
		bannerView.Show();
	}

	public void Rate()
	{
		Application.OpenURL("market://details?id=com.sytelio.arabninja");
	}


	/// <summary>
	/// With delay 3, the prompt shows for 3 seconds and counter clears 2 seconds later, so the quit
	/// window lasts 5 seconds.
	/// </summary>
	IEnumerator ShowMessage(string message, float delay)
	{
		txtObj.SetActive(true);
		panelObj.SetActive(true);
		Debug.LogError("SHowMessage");
		yield return new WaitForSeconds(delay);
		txtObj.SetActive(false);
		panelObj.SetActive(false);
		exitpressed = false;
		yield return new WaitForSeconds(2);
		counter = 0;
	}
}
