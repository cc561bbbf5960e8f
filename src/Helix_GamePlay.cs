/*
 * Sets up the GamePlay scene for Helix_Loader.HelixCurretnLevel. It shows the current and next
 * level numbers, resets the static game over flags and the time scale, activates the level's
 * geometry, and picks a ball material and sky sprite for that level. Each frame it fills the
 * progress bar from the score against the level's total and clears the bar once the level
 * finishes. It opens the pause menu on the second Escape press, but only while All_UI's first
 * child is active and its child 7 is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class Helix_GamePlay : MonoBehaviour {

	public Text CurrentLvLTXT;
	public Text NextLvLTXT;

	public Image SlideLevel;

	public Text LevelFinshMSG;

	/// <summary>
	/// The level methods index this from 0 up to 6, so it needs at least seven sprites.
	/// </summary>
	public Sprite[] Sky_Backround;
	public GameObject BallOBj;
	public GameObject Sky_Image;

	// Use this for initialization
	void Start () {

		CurrentLvLTXT.text = "" + Helix_Loader.HelixCurretnLevel;
		NextLvLTXT.text = "" + (Helix_Loader.HelixCurretnLevel + 1);

		LevelFinshMSG.text = "Level"+Helix_Loader.HelixCurretnLevel+" Complete";


		setAllNewStart ();
	


	}
	/// <summary>
	/// Counts Escape presses while the in-level UI is shown. It resets only on reaching 2, so
	/// presses far apart in time still add up.
	/// </summary>
	int escapeCount = 0;
	// Update is called once per frame
	void Update () {

		// Divides by the current level's total from Helix_Loader, for example GivenBullet[0] = 11
		// on level 1. The Image treats fillAmount as a fraction from 0 to 1.
		SlideLevel.fillAmount = ScoreColletion.reversScore / Helix_Loader.GivenBullet[Helix_Loader.HelixCurretnLevel -1];

		if (HelixGameOver.isLevelFinish) {

			// Once the level is finished, this overrides the value set above for the current
			// frame.
			SlideLevel.fillAmount = 0;
		}


		if (Input.GetKeyDown (KeyCode.Escape)) {

			// Presses count only in GamePlay, with the in-level canvas up and child 7 still
			// hidden; HelixGameOver shows child 7 at game over.
			if (Application.loadedLevelName == "GamePlay" &&
			    GameObject.Find ("All_UI").transform.GetChild (0).gameObject.activeSelf == true &&
			    GameObject.Find ("All_UI").transform.GetChild (0).transform.GetChild (7).gameObject.activeSelf == false) {


				escapeCount++;
				if (escapeCount == 2) {

					UIPause_Menu ();
					escapeCount = 0;
				}
			}
		}
	}

	public void UIPause_Menu()
	{

		// Freezing time stops physics and scaled timers. setAllNewStart or Helix_UIFinish sets it
		// back to 1.
		Time.timeScale = 0;
		// Canvases are swapped by object name, so scene objects named All_UI and UIPause, each
		// with a Canvas child, must exist.
		GameObject.Find ("All_UI").transform.Find ("Canvas").gameObject.SetActive (false);
		GameObject.Find ("UIPause").transform.Find ("Canvas").gameObject.SetActive (true);
	}


	/// <summary>
	/// This is public so it can be called again to restart. The flags and time scale are reset
	/// before the level is set up.
	/// </summary>
	public void setAllNewStart(){
		
		HelixGameOver.isGameOver = false;
		HelixGameOver.isLevelFinish = false;
		Time.timeScale = 1;
		LoadCurrentLevel (Helix_Loader.HelixCurretnLevel);
	}



	void LoadCurrentLevel(int currLevel)
	{
		// Level 3, for example, activates Level3/L3. Level3 must itself be active, because
		// GameObject.Find skips inactive objects; a missing object throws before the theme is
		// applied.
		GameObject.Find ("Level" + currLevel).transform.Find ("L" + currLevel).gameObject.SetActive (true);


		// Levels 12 to 18 reuse the themes of levels 5 to 11, and levels 19 and 20 reuse those of
		// 1 and 2. Any number outside 1 to 20 only logs and keeps the current materials.
		switch (currLevel) {
		case 1:
			level1 ();
			break;
		case 2:
			level2 ();
			break;
		case 3:
			level3 ();
			break;
		case 4:
			level4 ();
			break;
		case 5:
			level5 ();
			break;
		case 6:
			level6 ();
			break;
		case 7:
			level7 ();
			break;
		case 8:
			level8 ();
			break;
		case 9:
			level9 ();
			break;
		case 10:
			level10 ();
			break;
		case 11:
			level11 ();
			break;
		case 12:
			level5 ();
			break;
		case 13:
			level6 ();
			break;
		case 14:
			level7 ();
			break;
		case 15:
			level8 ();
			break;
		case 16:
			level9 ();
			break;
		case 17:
			level10 ();
			break;
		case 18:
			level11 ();
			break;
		case 19:
			level1 ();
			break;
		case 20:
			level2 ();
			break;

		default:
			print ("Default Executed in switch - case....");
			break;
		}



	}
	/// <summary>
	/// Each level method loads a material by Resources path, puts it on both the trail and the mesh
	/// of the ball, and then sets the sky sprite. A failed load or cast leaves null materials.
	/// </summary>
	public void level1(){
		Material mat =Resources.Load ("Materials/Red")as Material;

		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [0];


	}

	public void level2(){
		Material mat =Resources.Load ("Materials/Blue")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [1];

	}

	public void level3() {
		Material mat =Resources.Load ("Materials/black")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [2];

	}
	public void level4() {
		Material mat =Resources.Load ("Materials/Red")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [3];

	}


	public void level5() {
		Material mat =Resources.Load ("Materials/SkyColor")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [4];

	}

	public void level6() {
		Material mat =Resources.Load ("Materials/Yellow")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [5];

	}

	public void level7() {
		Material mat =Resources.Load ("Materials/Blue")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [6];

	}
	public void level8() {
		
		Material mat =Resources.Load ("Materials/dark")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		// Shares sky sprite 2 with level3. Levels 9 to 11 likewise reuse sprites 3 to 5.
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [2];
	}

	public void level9() {


		Material mat =Resources.Load ("Materials/SkyColor")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [3];

	}

	public void level10() {


		Material mat =Resources.Load ("Materials/Purpal")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [4];

	}
	public void level11() {

		Material mat =Resources.Load ("Materials/Orange")as Material;
		BallOBj.GetComponent<TrailRenderer> ().material = mat;
		BallOBj.GetComponent<MeshRenderer> ().material =mat;
		Sky_Image.GetComponent<SpriteRenderer> ().sprite = Sky_Backround [5];

	}
}
