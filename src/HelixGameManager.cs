/*
 * Holds the PlayerPrefs key strings that the other scripts share, each built by appending a suffix
 * to RateUS, along with the level count. On Start it runs a one-time unlock of the knife slots. A
 * saved flag guards that unlock, so later launches leave those keys alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelixGameManager : MonoBehaviour
{
	/// <summary>
	/// Every key below starts with this prefix, so changing it points all of them at new names and
	/// earlier saved values are no longer found.
	/// </summary>
	public static string RateUS="com.helix.jump.hit.ball";
	public static string audioManager = RateUS+"ifegoaudio";

	public static string Game_CURR_LEVEL = RateUS+".knife_currentlvl";

	public static string Game_MAX_LEVEL = RateUS+".knife_MAXlvl";
	public static string PPSHSCORECMN =RateUS+".knifeHighscore";
	public static string PPCAMERA_TOG =RateUS+ ".knifeCameraAnimal";

	public static string Knife_AUDIO_TOGGLE =RateUS+ ".mainSoundBton"; 

	public static string Knife_SoundCliker = RateUS+".FirstClicker";


	public static string All_Knife2=RateUS+ "Knife_all_2"; 
	public static string All_Knife3=RateUS+ "Knife_all_3"; 
	public static string All_Knife4=RateUS+ "Knife_all_4"; 
	public static string All_Knife5=RateUS+ "Knife_all_5"; 
	public static string All_Knife6=RateUS+ "Knife_all_6"; 
	public static string All_Knife7=RateUS+ "Knife_all_7"; 
	public static string All_Knife8=RateUS+ "Knife_all_8"; 
	public static string All_Knife9=RateUS+ "Knife_all_9"; 


	public static int SelectedGUNNumber;

	/// <summary>
	/// This sizes the per-level arrays in Helix_Loader and caps level advancement in
	/// Helix_UIFinish. AssignLevelTotals writes indexes 0 to 19, so this value must stay at least
	/// 20.
	/// </summary>
	public static int TOTAL_LEVEL = 20;
	public static string TotalCoin = RateUS+"Knife Total coin Strore";
	void Start ()
	{
		
		OnClickAud ();
	}

	public void OnClickAud ()
	{
		// GetInt returns 0 for a missing key, so on first run this sets the flag and calls
		// UnlockAllKnives once. After that it only rewrites 1.
		if (PlayerPrefs.GetInt (PPCAMERA_TOG) == 1) {
			PlayerPrefs.SetInt (PPCAMERA_TOG, 1);

		} else if (PlayerPrefs.GetInt (PPCAMERA_TOG) == 0) {
			PlayerPrefs.SetInt (PPCAMERA_TOG, 1);
		
			UnlockAllKnives();



		}
		PlayerPrefs.Save ();

	}

	void UnlockAllKnives()
	{
		PlayerPrefs.SetInt (All_Knife2, 1);
		PlayerPrefs.SetInt (All_Knife3, 1);
		PlayerPrefs.SetInt (All_Knife4, 1);
		PlayerPrefs.SetInt (All_Knife5, 1);
		PlayerPrefs.SetInt (All_Knife6, 1);
		PlayerPrefs.SetInt (All_Knife7, 1);
		PlayerPrefs.SetInt (All_Knife8, 1);
		PlayerPrefs.SetInt (All_Knife9, 1);
		PlayerPrefs.Save ();
	}


}
