/*
 * Ends a level in one of two ways: a collider tagged BAll entering this trigger finishes the
 * level, and Ball_TouchObject handles game over while isGameOver is set. Both paths hide the
 * player ball and switch on children of the first child under All_UI by index, so the scene's
 * child order must match. The static isGameOver and isLevelFinish flags are reset in OnEnable and
 * read by Helix_UIFinish and Helix_GamePlay. A finished level hands over to
 * Helix_UIFinish.OnClickNextLvl after a one second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelixGameOver : MonoBehaviour {

	/// <summary>
	/// These are static so other scripts can read the outcome without a reference. Update stops
	/// polling once either is true.
	/// </summary>
	public static bool isGameOver , isLevelFinish;
	public static string strReason4GameOver;
	public  float tmr;

	GameObject Timertxt;
	Text timeText;
	public  bool GameOOrFinish = false;

	Text BulleTXT;
	public GameObject playerBall , gameoverUI;
	void OnEnable ()
	{
		print ("GAme Object"+gameObject.name);
		// This reads GivenBullet, so Helix_Loader.Start must already have filled it, and the
		// current level must be 1 or more, or the index is out of range.
		print ("SCore_________" + Helix_Loader.GivenBullet [Helix_Loader.HelixCurretnLevel - 1]);
		isGameOver = false;
		isLevelFinish = false;
		GameOOrFinish = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "BAll") {
			print ("Level finish here");
			CheckForLevelFinish ();

		}
	}


	// Update is called once per frame
	void Update () {


		if (!isGameOver && !isLevelFinish) {

			Ball_TouchObject ();
		}

	}


	public void Ball_TouchObject()
	{
		if (isGameOver) {



			// The cast makes this a float division. For example, helixScore 5 on level 1, whose
			// total is 11, gives about 45.45, which is shown as 45 below.
			float percentComplete = ((float)ScoreColletion.helixScore / Helix_Loader.GivenBullet [Helix_Loader.HelixCurretnLevel - 1]) * 100;
			print ("SCore In Persantage" + percentComplete + "%");
			print ("Score" + ScoreColletion.helixScore);
			strReason4GameOver = ""+percentComplete+"Complete";
			isGameOver = true;




			playerBall.SetActive (false);

			// Child indexes 0, 6, 7, 8 and 10 under All_UI's first child are fixed by the scene
			// layout. Child 6 holds the percentage Text and child 10 the native ad.
			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (6).gameObject.SetActive (true);

			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (6).GetComponent<Text> ().text = ""+(int)percentComplete+"% Complete";


			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (7).gameObject.SetActive (true);

			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (8).gameObject.SetActive (true);

			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (10).gameObject.SetActive (true);

			GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (10).GetComponent<ShowNativeAds>().ShowNative();
			gameoverUI.SetActive (true);



		}


	}

	void checkFor_Rewarded()
	{

	}





	void  CheckForLevelFinish ()
	{
		isLevelFinish = true;
		// The flag is set before the UI work so that Update stops calling Ball_TouchObject during
		// the finish sequence.
		LevelFinishPrepareGameOver ();
		print("Check___FOR___NO RATE");
	}



	void LevelFinishPrepareGameOver()
	{

		gameoverUI.SetActive (true);
		playerBall.SetActive (false);
		GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (6).gameObject.SetActive (true);
		GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
		StartCoroutine (WaitToNextLevel());
	}



	IEnumerator WaitToNextLevel()
	{

		yield return new WaitForSeconds (1f);
		// Helix_UIFinish then waits one more real-time second before reloading GamePlay.
		gameoverUI.GetComponent<Helix_UIFinish>().OnClickNextLvl ();


	}


	public void Backtomm(){
		gameoverUI.GetComponent<Helix_UIFinish> ().OnClickMainMenu ();
	}

}
