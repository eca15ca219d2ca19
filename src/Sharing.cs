/*
 * Posts the current score to a Facebook feed when shareButton is clicked. It uses the fixed feed
 * fields and appends the score to the description.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Facebook.Unity;


public class Sharing : MonoBehaviour
{

	public Button shareButton;

	string screenshotFilename = "ScreenShot.png";
	string feedTo = "";
	string feedLink = "https://developers.facebook.com/";
	string feedTitle = "I have a new score now on Arab Ninja";
	string feedCaption = "Challenge me";
	/// <summary>
	/// A space and the score follow this text, so a score of 7 gives "My current score is: 7".
	/// </summary>
	string feedDescription = "My current score is:";
	string feedImage = "http://images.example/share.png";
	string feedMediaSource = "";

	void Start ()
	{
		shareButton.onClick.AddListener (delegate {OnAndroidMediaSharingClick();});
	}

	public void OnAndroidMediaSharingClick ()
	{
		int score = Singleton<GameManager>.GetInstance ().GetScore ();			
		// The final argument is null, so no result callback is registered.
		FB.FeedShare (
			feedTo,
			new Uri (feedLink),
			feedTitle,
			feedCaption,
			feedDescription + " " + score, 
			new Uri (feedImage), 
			feedMediaSource,
			null
		);
	}
}
