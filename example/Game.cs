// The start: does the host's part that Unity does for the game's scripts. It builds the three scenes
// with the objects the scripts look up and the fields the Inspector would set, runs the frames and
// passes on the player's taps and keys, read as typed commands, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the game's scripts: Build fills each loaded scene, Launch starts the
/// first frame, and Do turns each typed line into a tap, key press, trigger entry or wait, followed
/// by one frame.
/// </summary>
public static class Game
{
	/// <summary>
	/// Game seconds per frame at time scale 1. Every command ends with one such frame, and wait
	/// uses it to turn seconds into a frame count.
	/// </summary>
	public const float FRAME = 0.1f;

	/// <summary>
	/// The parent is set before SetActive, so activeInHierarchy already includes the parent.
	/// SetActive sends OnEnable only on a change from inactive to active, and AddComponent sends it
	/// only if the object is active at that moment.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent);
		obj.SetActive (active);
		return obj;
	}

	/// <summary>
	/// Host.Load calls this after clearing the previous scene's objects and waits. Any name other
	/// than the first two builds the third scene.
	/// </summary>
	static void Build (string scene)
	{
		if (scene == "MainMenu") {
			GameObject manager = Make ("GameManager");
			manager.AddComponent<HelixGameManager> ();
			manager.AddComponent<Helix_Loader> ();
			manager.AddComponent<Helix_Ads> ();
			GameObject menu = Make ("Menu");
			Make ("Buttons", menu.transform);
			Make ("SoundOn", menu.transform).AddComponent<Image> ();
			// The sprites are set after AddComponent, so OnEnable doesn't see them yet; Start,
			// which runs in the next frame, does.
			MenuScripts scripts = menu.AddComponent<MenuScripts> ();
			scripts.OnClickSoundad = new Sprite { name = "SoundOn" };
			scripts.OffClickSoundad = new Sprite { name = "SoundOff" };
			Make ("Nativeads").AddComponent<ShowNativeAds> ();
		} else if (scene == "GamePlay") {
			// The level was read by the menu's loader. For level 3 the objects are "Level3" and
			// "L3", and the ring count is GivenBullet[2].
			int level = Helix_Loader.HelixCurretnLevel;
			// The pause menu's home button calls this Helix_Loader's OnClickBackToMM.
			Make ("GameManager").AddComponent<Helix_Loader> ();
			Make ("Game_ADS").AddComponent<Helix_Ads> ();
			Transform canvas = Make ("Canvas", Make ("All_UI").transform).transform;
			// The creation order fixes the GetChild indexes used below: 1 CurrentLvL, 2 NextLvL, 3
			// Bar, 6 LevelFinshMSG and 10 NativeAd. Indexes 0, 6, 7, 8 and 10 start inactive.
			string[] names = { "Panel", "CurrentLvL", "NextLvL", "Bar", "PauseBtn", "Logo", "LevelFinshMSG", "ReplayBtn", "MenuBtn", "Hand", "NativeAd" };
			for (int i = 0; i < names.Length; i++)
				Make (names [i], canvas, !new[] { 0, 6, 7, 8, 10 }.Contains (i));
			canvas.GetChild (10).gameObject.AddComponent<ShowNativeAds> ();
			// The pause canvas starts inactive, so GameObject.Find can't reach it until something
			// activates it.
			Make ("Canvas", Make ("UIPause").transform, false);
			// The rings hang under an inactive container, so "enter RingN" can find them only
			// after the level activates it.
			Transform rings = Make ("L" + level, Make ("Level" + level).transform, false).transform;
			for (int i = 1; i <= Helix_Loader.GivenBullet [level - 1]; i++)
				Make ("Ring" + i, rings).AddComponent<ScoreColletion> ();
			GameObject ball = Make ("Ball");
			// This tag is what ScoreColletion.OnTriggerEnter checks before counting a ring.
			ball.tag = "BAll";
			ball.AddComponent<MeshRenderer> ();
			ball.AddComponent<TrailRenderer> ();
			ball.AddComponent<Collider> ();
			GameObject sky = Make ("Sky");
			sky.AddComponent<SpriteRenderer> ();
			// The end panel starts inactive; its Helix_UIFinish gets OnEnable when the panel is
			// activated.
			GameObject panel = Make ("EndPanel", null, false);
			panel.AddComponent<Helix_UIFinish> ();
			HelixGameOver finish = Make ("Finish").AddComponent<HelixGameOver> ();
			finish.playerBall = ball;
			finish.gameoverUI = panel;
			Helix_GamePlay play = Make ("GamePlay").AddComponent<Helix_GamePlay> ();
			// These components are handed over the way Inspector references would be.
			play.CurrentLvLTXT = canvas.GetChild (1).gameObject.AddComponent<Text> ();
			play.NextLvLTXT = canvas.GetChild (2).gameObject.AddComponent<Text> ();
			play.SlideLevel = canvas.GetChild (3).gameObject.AddComponent<Image> ();
			play.LevelFinshMSG = canvas.GetChild (6).gameObject.AddComponent<Text> ();
			// Seven sprites, Sky0 to Sky6; level 3 shows Sky2.
			play.Sky_Backround = Enumerable.Range (0, 7).Select (i => new Sprite { name = "Sky" + i }).ToArray ();
			play.BallOBj = ball;
			play.Sky_Image = sky;
			Make ("Camera").AddComponent<CameraFolow> ().Player = ball.transform;
			Make ("Spark").AddComponent<Done_DestroyByTime> ().lifetime = 3;
		} else {
			Make ("UIgms").AddComponent<UIgms> ();
			Make ("Banner").AddComponent<Helix_banner> ();
		}
	}

	/// <summary>
	/// LoadScene only records the name, so MainMenu is built at the start of this first Frame.
	/// Calling Launch again clears the old scene the same way.
	/// </summary>
	public static void Launch ()
	{
		Host.scenes = new[] { "MainMenu", "GamePlay", "GameDeveloper" };
		Host.build = Build;
		SceneManager.LoadScene ("MainMenu");
		Host.Frame (FRAME);
	}

	// Runs one typed command, then one frame.
	public static void Do (string line)
	{
		// A blank line gives no first word, so it falls to the help text.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "click":
			// The object must be active, because Find skips inactive ones. A missing word throws,
			// and Main prints the error.
			Host.Tap (GameObject.Find (words [1]), words [2]);
			break;
		case "key":
			// Parsing ignores case, so "escape" gives KeyCode.Escape.
			Host.Press (Enum.Parse<KeyCode> (words [1], true));
			break;
		case "enter":
			// With no active Ball, Find returns null and GetComponent throws.
			Host.Enter (GameObject.Find (words [1]), GameObject.Find ("Ball").GetComponent<Collider> ());
			break;
		case "hit":
			// What a deadly piece's collision does when the ball lands on it.
			HelixGameOver.isGameOver = true;
			GameObject.Find ("Finish").GetComponent<HelixGameOver> ().Ball_TouchObject ();
			break;
		case "ball":
			Transform ball = GameObject.Find ("Ball").transform;
			// Only y changes; x and z are kept.
			ball.position = new Vector3 (ball.position.x, float.Parse (words [1]), ball.position.z);
			break;
		case "wait":
			// "wait 2.5" rounds to 25 frames. The loop runs 24, and the frame at the end of Do
			// makes 25. "wait 0" still runs that one frame.
			for (int frames = (int)Math.Round (float.Parse (words [1]) / FRAME); frames > 1; frames--)
				Host.Frame (FRAME);
			break;
		case "show":
			Show ();
			break;
		case "quit":
			Host.quit = true;
			// Returning skips the trailing frame.
			return;
		default:
			Console.WriteLine ("commands: click OBJECT METHOD, key escape, enter OBJECT, hit, ball Y, wait SECONDS, show, quit");
			break;
		}
		// The frame lets a requested scene load and Update react before the next command.
		Host.Frame (FRAME);
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume + ", time scale " + Time.timeScale);
		foreach (GameObject o in Host.objects.Where (o => o.activeInHierarchy)) {
			string line = o.name;
			// Each ancestor adds two spaces of indent.
			for (Transform up = o.transform.parent; up != null; up = up.parent)
				line = "  " + line;
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Renderer look = o.GetComponent<Renderer> ();
			if (text != null)
				line += " \"" + text.text + "\"";
			// The sprite comes from an Image, or else from a SpriteRenderer.
			Sprite sprite = image != null ? image.sprite : (look as SpriteRenderer)?.sprite;
			if (image != null)
				line += " fill " + image.fillAmount;
			if (sprite != null)
				line += " sprite " + sprite.name;
			else if (look?.material != null)
				line += " material " + look.material.name;
			// y is printed only when it is not zero.
			if (o.transform.position.y != 0)
				line += " y " + o.transform.position.y;
			Console.WriteLine (line);
		}
	}

	static void Main ()
	{
		Launch ();
		string line;
		// The loop stops on quit or at the end of input; an error ends only its own line.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}
}
