// Plain stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements), Google Mobile Ads
// (GoogleMobileAds.Api) and StartApp. No ad is shown; each call prints what it was asked. The
// rewarded video's end is the viewer's input, which the start hands to Advertisement.End.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static bool isInitialized;
		static ShowOptions onShow;

		public static void Initialize (string gameId, bool testMode)
		{
			Debug.Log ("Advertisement.Initialize " + gameId + " test=" + testMode);
			isInitialized = true;
		}

		public static bool IsReady (string zoneId = null) { return isInitialized; }
		public static void Show () { Debug.Log ("Advertisement.Show video"); }

		public static void Show (string zoneId, ShowOptions options)
		{
			Debug.Log ("Advertisement.Show " + zoneId);
			onShow = options;
		}

		// The viewer ends the video on show; false when none is on show.
		public static bool End (ShowResult result)
		{
			ShowOptions options = onShow;
			onShow = null;
			options?.resultCallback (result);
			return options != null;
		}
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView
	{
		string adUnitId;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Debug.Log ("BannerView " + adUnitId + " " + position);
		}

		public void LoadAd (AdRequest request) { Debug.Log ("BannerView.LoadAd " + adUnitId); }
		public void Show () { Debug.Log ("BannerView.Show " + adUnitId); }
		public void Hide () { Debug.Log ("BannerView.Hide " + adUnitId); }
		public void Destroy () { Debug.Log ("BannerView.Destroy " + adUnitId); }
	}

	public class InterstitialAd
	{
		string adUnitId;
		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { Debug.Log ("InterstitialAd.LoadAd " + adUnitId); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init () { Debug.Log ("StartAppWrapper.init"); }
		public static void loadAd () { Debug.Log ("StartAppWrapper.loadAd"); }
		public static void showAd () { Debug.Log ("StartAppWrapper.showAd"); }
	}
}
