// Plain stand-in for the Facebook SDK (Facebook.Unity): Init succeeds at once and calls back;
// login and feed sharing print what they were asked. A null callback is allowed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);

	public static class FB
	{
		public static bool IsInitialized;

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			Debug.Log ("FB.Init");
			IsInitialized = true;
			onInitComplete?.Invoke ();
		}

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, Action<object> callback)
		{
			Debug.Log ("FB.LogInWithReadPermissions " + string.Join (",", permissions));
		}

		public static void FeedShare (string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, Action<object> callback)
		{
			Debug.Log ("FB.FeedShare " + linkName + " | " + linkDescription + " | " + link);
		}
	}
}
