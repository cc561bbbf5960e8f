/*
 * Drives the end-of-level screen and its buttons. When enabled after a game over, it may show a
 * video ad. After a finished level, it shows an ad through Helix_Ads and advances and saves the
 * current and maximum level. Replay, next level and main menu each reset the static scores and
 * time scale before loading a scene. ShowUnityVidAd alternates, so only every other call tries to
 * show an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class Helix_UIFinish : MonoBehaviour {

	Transform canvTrans;
	string strGameResult, strReason4GameOver, strGreeting;

	// Use this for initialization

	bool repl_btn = true;

	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

	}

	void OnEnable ()
	{

		if (HelixGameOver.isGameOver == true) {
			ShowUnityVidAd ();

		} 

		else if (HelixGameOver.isLevelFinish == true) {

			GameObject.Find ("Game_ADS").GetComponent<Helix_Ads> ().GamePlay_Ads (); 

			strGameResult = "Level Complete";

			// On the last level nothing advances, so Next reloads level 20.
			if (Helix_Loader.HelixCurretnLevel==HelixGameManager.TOTAL_LEVEL) {
			} 
			else 
			{

				SetNextLevel();


			}

		} else {
			strGameResult = string.Empty;
			strGreeting = string.Empty;
		}
	}

	public void ScoreADDed ()
	{
		

	}



	void SetNextLevel ()
	{
		print (Helix_Loader.HelixCurretnLevel+" == "+Helix_Loader.HelixMaxLevel);

		// The max level grows only when the player finishes the newest unlocked level. For
		// example, with max 5, replaying level 3 moves current to 4 and leaves max at 5.
		if (Helix_Loader.HelixCurretnLevel==Helix_Loader.HelixMaxLevel) {
			
			print (Helix_Loader.HelixCurretnLevel+" < "+HelixGameManager.TOTAL_LEVEL);
			if (Helix_Loader.HelixCurretnLevel < HelixGameManager.TOTAL_LEVEL) {
				Helix_Loader.HelixMaxLevel++;
				PlayerPrefs.SetInt (HelixGameManager.Game_MAX_LEVEL, Helix_Loader.HelixMaxLevel);
				PlayerPrefs.Save ();
			}


		}
		if (Helix_Loader.HelixCurretnLevel < HelixGameManager.TOTAL_LEVEL) {
			Helix_Loader.HelixCurretnLevel++;
			PlayerPrefs.SetInt (HelixGameManager.Game_CURR_LEVEL, Helix_Loader.HelixCurretnLevel);


		}

		PlayerPrefs.Save ();
	}

	//thid are UI buttons
	public void OnClickReplayBtn ()

	{

		// Blocks repeat clicks from loading the scene twice. The field starts true again in each
		// newly loaded instance.
		if (repl_btn==true)
		{
			Time.timeScale = 1;
			print ("ReplayClicked");
			GameObject.Find("All_UI").transform.GetChild(0).transform.GetChild(10).GetComponent<ShowNativeAds>().ExitGame_Native();
			ScoreColletion.helixScore = 0;
			ScoreColletion.reversScore = 0;

			SceneManager.LoadScene ("GamePlay");
			repl_btn = false;
		}
	}

	public void OnClickNextLvl ()
	{
		StartCoroutine (Nextlvlwait());

	}

	IEnumerator Nextlvlwait()
	{
		// Real time, so the wait also ends while the game is paused with timeScale 0.
		yield return new WaitForSecondsRealtime (1);

		Time.timeScale = 1;
		ScoreColletion.helixScore = 0;
		ScoreColletion.reversScore = 0;
		SceneManager.LoadScene ("GamePlay");
	}


	public void OnClickMainMenu ()
	{
		Time.timeScale = 1;
		
		ScoreColletion.helixScore = 0;
		ScoreColletion.reversScore = 0;
		ShowUnityVidAd ();
		GameObject.Find("All_UI").transform.GetChild(0).transform.GetChild(10).GetComponent<ShowNativeAds>().ExitGame_Native();

		SceneManager.LoadScene ("MainMenu");

	}

	/// <summary>
	/// This is static, so the alternation carries across scene loads: calls 1, 3 and 5 may show an
	/// ad, while calls 2 and 4 only reset the counter.
	/// </summary>
	static int videoAdsCount = 1;
	public void ShowUnityVidAd()
	{
		if (videoAdsCount == 1) {
			videoAdsCount = 2;
			// If no ad is ready, this call still uses up its turn.
			if (Advertisement.IsReady ()) {

				Advertisement.Show ();
			} 

		}
		else if (videoAdsCount == 2) {
			videoAdsCount = 1;

		}

	}


}
