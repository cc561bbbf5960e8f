/*
 * Loads saved state into static fields on Start: the audio volume, the current level, the highest
 * unlocked level and a default high score. It writes a default of 1 for any key not yet saved. It
 * also allocates and fills the per-level totals in GivenBullet, which Helix_GamePlay and
 * HelixGameOver index by the current level minus one. Other scripts read and change these statics
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Helix_Loader : MonoBehaviour {

	public static int HelixCurretnLevel;
	public static int HelixMaxLevel;
	public static int [] TotalFinishTime;

	public static float timer;

	public static int [] GivenBullet;


	// Use this for initialization
	void Start () {
		AssignAudioSettings ();
		setGet_CurrentLevel ();
		setGet_MaxLevel ();
		// Both arrays are created here with TOTAL_LEVEL slots, so they must exist before
		// AssignLevelTotals fills them. Any reader that runs before this Start sees null.
		TotalFinishTime = new int[HelixGameManager.TOTAL_LEVEL];
		GivenBullet = new int[HelixGameManager.TOTAL_LEVEL];
		AssignLevelTotals ();
		AssignHighscore ();
	}



	void AssignHighscore()
	{
		if (!PlayerPrefs.HasKey (HelixGameManager.PPSHSCORECMN)) {
			
			PlayerPrefs.SetInt (HelixGameManager.PPSHSCORECMN, 1);
			PlayerPrefs.Save ();
		}
	}

	void AssignAudioSettings()
	{
		if (PlayerPrefs.HasKey (HelixGameManager.audioManager)) {
			// Reads the toggle value that MenuScripts stores, 1 for on and 0 for off. GetInt gives
			// 0 if that key was never written, which sets the volume to 0.
			AudioListener.volume = PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE);
		} else {
			
			PlayerPrefs.SetInt (HelixGameManager.audioManager, 1);
			AudioListener.volume = 1;
			PlayerPrefs.Save ();
		}
	}


	void AssignLevelTotals()
	{
		// Index i holds the total for level i+1. HelixGameOver and Helix_GamePlay divide by these
		// values, so none may be 0.
		GivenBullet [0] = 11;
		GivenBullet [1] = 13;
		GivenBullet [2] = 14;
		GivenBullet [3] = 22;
		GivenBullet [4] = 16;
		GivenBullet [5] = 19;
		GivenBullet [6] = 19;
		GivenBullet [7] = 22;
		GivenBullet [8] = 25;
		GivenBullet [9] = 27;
		GivenBullet [10] = 22;
		GivenBullet [11] = 22;
		GivenBullet [12] = 25;
		GivenBullet [13] = 22;
		GivenBullet [14] = 22;
		GivenBullet [15] = 25;
		GivenBullet [16] = 22;
		GivenBullet [17] = 22;
		GivenBullet [18] = 25;
		GivenBullet [19] = 22;

	}
	void setGet_CurrentLevel ()
	{

		if (PlayerPrefs.HasKey (HelixGameManager.Game_CURR_LEVEL)) {
			// The stored value is used as is, with no range check. A value outside 1 to 20 would
			// break both the GivenBullet lookups and the level switch.
			HelixCurretnLevel = PlayerPrefs.GetInt (HelixGameManager.Game_CURR_LEVEL);
		} else {
			PlayerPrefs.SetInt (HelixGameManager.Game_CURR_LEVEL, 1);
			HelixCurretnLevel = 1;
			PlayerPrefs.Save ();
		}

	}

	void setGet_MaxLevel ()
	{

		if (PlayerPrefs.HasKey (HelixGameManager.Game_MAX_LEVEL)) {
			HelixMaxLevel = PlayerPrefs.GetInt (HelixGameManager.Game_MAX_LEVEL);
		} else {

			PlayerPrefs.SetInt (HelixGameManager.Game_MAX_LEVEL, 1);
			HelixMaxLevel = 1;
			PlayerPrefs.Save ();
		}


	}

	public void OnClickBackToMM()
	{
		
		Application.LoadLevel (0);
	}
}
