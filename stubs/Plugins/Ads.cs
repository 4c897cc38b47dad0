// Stand-in for the ad services (no ad network): Unity Ads' rewarded video, which always finishes,
// and the interstitial component AD.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady (string placementId) { return true; }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Rewarded ad shown: " + placementId);
			showOptions.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}

public class AD : MonoBehaviour
{
	bool loaded;

	public void RequestInterstitial () { loaded = true; }

	public void ShowInterstitial ()
	{
		if (loaded) Debug.Log ("Interstitial ad shown");
		else Debug.Log ("Interstitial ad not ready");
		loaded = false;
	}
}
