/*
 * Runs the main menu. It sets the time scale to 1, applies the saved audio setting to the listener
 * and the SoundOn button sprite, and shows a native ad when the device reports network
 * reachability. The play, other games and rate buttons each load a scene or open a store listing,
 * with flags blocking repeat clicks. A second Escape press while the menu's first child is active
 * loads the GameDeveloper scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MenuScripts : MonoBehaviour {

	Transform canv_trans;

	public Sprite OnClickSoundad, OffClickSoundad;

	bool playgame = true,opengames=true;

	public GameObject BallJump;

	int escapeCount =0;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// This must be set before the audio methods run, because they find SoundOn under this
		// transform.
		canv_trans = this.gameObject.transform;
		// Order matters here: on first run AudioClicker flips the audio toggle from its default 0
		// to 1, and SetAudioToggle then shows that result.
		AudioClicker ();
		SetAudioToggle ();

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("@@@@@Error. Check internet connection!");



		} else {
			Debug.Log ("@@@@@internet connection!");
			GameObject.Find("Nativeads").gameObject.GetComponent<ShowNativeAds>().ShowNative();

		}







	}



	void Update()
	{

		if (Input.GetKeyDown (KeyCode.Escape)) {

			if (GameObject.Find ("Menu").transform.GetChild (0).gameObject.activeSelf == true) {
				
				// Presses are counted with no time window and reset only at 2.
				escapeCount++;
				if (escapeCount == 2) {
					SceneManager.LoadScene ("GameDeveloper");
					escapeCount = 0;
				}
			}
		
		
		}

	
	}

	public void AudioClicker()
	{
		// This is a first-run flag. GetInt gives 0 for a missing key, so the toggle runs once and
		// later launches only rewrite 1.
		if (PlayerPrefs.GetInt (HelixGameManager.Knife_SoundCliker) == 1) {
			PlayerPrefs.SetInt (HelixGameManager.Knife_SoundCliker, 1);
		} else if (PlayerPrefs.GetInt (HelixGameManager.Knife_SoundCliker) == 0) {
			PlayerPrefs.SetInt (HelixGameManager.Knife_SoundCliker, 1);
			// save first... for home clicker
			OnClickAudioToggle();
		}
		PlayerPrefs.Save ();
	}

	public void SetAudioToggle()
	{
		if (PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE) == 1) {
			AudioListener.volume = 1;
			canv_trans.Find ("SoundOn").GetComponent<Image> ().sprite = OnClickSoundad;
		} else {
			AudioListener.volume = 0;
			canv_trans.Find ("SoundOn").GetComponent<Image> ().sprite = OffClickSoundad;
		}
	}





	public void OnClickAudioToggle ()
	{
		// A stored value other than 0 or 1 matches neither branch, leaving the volume and the
		// sprite unchanged.
		if (PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE) == 1) {
			AudioListener.volume = 0;

			PlayerPrefs.SetInt (HelixGameManager.Knife_AUDIO_TOGGLE, 0);
			canv_trans.Find ("SoundOn").GetComponent<Image> ().sprite = OffClickSoundad;

		} else if (PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE) == 0) {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt (HelixGameManager.Knife_AUDIO_TOGGLE, 1);
			canv_trans.Find ("SoundOn").GetComponent<Image> ().sprite = OnClickSoundad;

		}

		PlayerPrefs.Save ();
	}









	public void OnPlayClick ()
	{
		
		// Prevents a second load while the scene is changing. The flag starts true again when the
		// menu scene reloads.
		if (playgame == true) {
			
			GameObject.Find ("GameManager").GetComponent<Helix_Ads> ().ShowInterstitial ();	

			SceneManager.LoadScene("GamePlay");
			playgame = false;
		}

	}






	public void OnClickRAteus () {

		// Opens the store listing for the RateUS id.
		Application.OpenURL ("market://details?id=" + HelixGameManager.RateUS);


	}




		public  void OnClickGames()
		{

			if (opengames == true) {
				
				GameObject.Find ("Nativeads").GetComponent<ShowNativeAds> ().ExitGame_Native ();
				SceneManager.LoadScene ("GameDeveloper");

				opengames = false;
			}
		} 




}
