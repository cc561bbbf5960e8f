// Plain stand-ins of the ad service and of the game's three ad components, whose real versions call
// an ad network that is not here: each call logs what would be shown or closed, nothing more.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId)
		{
			Debug.Log ("Ads: initialized for " + gameId);
		}

		public static bool IsReady ()
		{
			return true;
		}

		public static void Show ()
		{
			Debug.Log ("Ads: video ad shown");
		}
	}
}

public class ShowNativeAds : MonoBehaviour
{
	public void ShowNative ()
	{
		print ("Ads: native ad shown");
	}

	public void ExitGame_Native ()
	{
		print ("Ads: native ad closed");
	}
}

public class Helix_Ads : MonoBehaviour
{
	public void GamePlay_Ads ()
	{
		print ("Ads: gameplay interstitial shown");
	}

	public void ShowInterstitial ()
	{
		print ("Ads: interstitial shown");
	}
}

public class Helix_banner : MonoBehaviour
{
	public void OnDestroy ()
	{
		print ("Ads: banner closed");
	}
}
