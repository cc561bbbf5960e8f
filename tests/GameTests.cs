/*
 * Drives the game through Game's typed commands and checks what follows in PlayerPrefs, static
 * fields, active scene objects and the console log. Each test first runs the GameTest constructor,
 * which redirects the console to a log, clears saved keys and score counters and launches into the
 * main menu. PlayLevel stores a current and highest level, relaunches and taps Play. Logged counts
 * messages in the log, and Find, Active and the other helpers read the scene. Jobs checks each
 * screen's normal behaviour; Rules checks limits, reuse of looks and once-only steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The scripts share statics and PlayerPrefs, so each test starts as a fresh install, through the
// start's own scenes and commands.
public abstract class GameTest
{
	/// <summary>
	/// Debug.Log and print both write to the console, so they land here too.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		// Redirected before Launch, so the menu's first messages are caught.
		Console.SetOut (log);
		// Only the keys in memory are cleared, so first-launch steps run again; the saved file
		// changes only on Save.
		PlayerPrefs.DeleteAll ();
		// These statics outlive a test, so each one starts from zero.
		ScoreColletion.helixScore = 0;
		ScoreColletion.reversScore = 0;
		Game.Launch ();
	}

	// The program starts again with what is saved; the log starts empty.
	protected void Relaunch ()
	{
		log.GetStringBuilder ().Clear ();
		// Launch clears the previous scene's objects and pending waits before building the menu.
		Game.Launch ();
	}

	// From the menu into the given level, with the given highest unlocked level; the log starts empty.
	protected void PlayLevel (int level, int max = 0)
	{
		PlayerPrefs.SetInt (HelixGameManager.Game_CURR_LEVEL, level);
		// PlayLevel(3, 5) stores current 3 and highest 5; PlayLevel(5) stores 5 for both.
		PlayerPrefs.SetInt (HelixGameManager.Game_MAX_LEVEL, Math.Max (level, max));
		Relaunch ();
		Do ("click Menu OnPlayClick");
		// Cleared so that counts cover only what happens in the level.
		log.GetStringBuilder ().Clear ();
	}

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Game.Do (line);
	}

	protected static void PassRings (int count)
	{
		// One frame per ring. A ring that is missing or inactive makes Find return null, and the
		// throw fails the test.
		Do (Enumerable.Range (1, count).Select (i => "enter Ring" + i).ToArray ());
	}

	protected int Logged (string text)
	{
		// Escaping makes dots and question marks in a link count literally. Matches don't overlap.
		return Regex.Matches (log.ToString (), Regex.Escape (text)).Count;
	}

	protected static GameObject Find (string name)
	{
		// Only objects active in the hierarchy are returned, so Null and NotNull checks also test
		// visibility.
		return GameObject.Find (name);
	}

	protected static Helix_GamePlay Play ()
	{
		return Find ("GamePlay").GetComponent<Helix_GamePlay> ();
	}

	protected static string SoundIcon ()
	{
		return Find ("SoundOn").GetComponent<Image> ().sprite.name;
	}

	protected static bool Active (string parent, string child)
	{
		// Transform.Find also sees inactive children, so a hidden child's own flag can be read;
		// the parent must be active.
		return Find (parent).transform.Find (child).gameObject.activeSelf;
	}
}

public class Jobs : GameTest
{
	[Fact]
	public void FirstLaunchUnlocksKnivesAndSetsCameraFlag ()
	{
		// Range(2, 8) covers keys 2 through 9.
		Assert.All (Enumerable.Range (2, 8), i => Assert.Equal (1, PlayerPrefs.GetInt (HelixGameManager.RateUS + "Knife_all_" + i)));
		Assert.Equal (1, PlayerPrefs.GetInt (HelixGameManager.PPCAMERA_TOG));
	}

	[Fact]
	public void LoaderReadsProgressAndLevelTotals ()
	{
		Assert.Equal (1, Helix_Loader.HelixCurretnLevel);
		Assert.Equal (1, Helix_Loader.HelixMaxLevel);
		// These are ring counts per level. Level 1's 11 gives the 4/11 fill checked below.
		Assert.Equal (new[] { 11, 13, 14, 22, 16, 19, 19, 22, 25, 27, 22, 22, 25, 22, 22, 25, 22, 22, 25, 22 }, Helix_Loader.GivenBullet);
		PlayerPrefs.SetInt (HelixGameManager.Game_CURR_LEVEL, 4);
		PlayerPrefs.SetInt (HelixGameManager.Game_MAX_LEVEL, 7);
		Relaunch ();
		Assert.Equal (4, Helix_Loader.HelixCurretnLevel);
		Assert.Equal (7, Helix_Loader.HelixMaxLevel);
	}

	[Fact]
	public void SoundStartsOnAndTheToggleFlipsIt ()
	{
		Assert.Equal (1, AudioListener.volume);
		Do ("click Menu OnClickAudioToggle");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE));
		Assert.Equal ("SoundOff", SoundIcon ());
		Do ("click Menu OnClickAudioToggle");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE));
		Assert.Equal ("SoundOn", SoundIcon ());
	}

	[Fact]
	public void PlayShowsInterstitialAndLoadsGamePlayOncePerTap ()
	{
		MenuScripts menu = Find ("Menu").GetComponent<MenuScripts> ();
		// Both taps come before any frame, and only one interstitial may follow.
		menu.OnPlayClick ();
		menu.OnPlayClick ();
		Host.Frame (Game.FRAME);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (1, Logged ("Ads: interstitial shown"));
	}

	[Fact]
	public void RateUsOpensTheStorePage ()
	{
		Do ("click Menu OnClickRAteus");
		// The trailing newline pins the link's end, so a longer link wouldn't match.
		Assert.Equal (1, Logged ("OpenURL market://details?id=com.helix.jump.hit.ball\n"));
	}

	[Fact]
	public void MoreGamesClosesNativeAdAndLoadsGameDeveloper ()
	{
		Do ("click Menu OnClickGames");
		Assert.Equal (1, Logged ("Ads: native ad closed"));
		Assert.Equal ("GameDeveloper", Application.loadedLevelName);
		// Press only sets Host.key. The frame after it reads the key through Input.GetKeyDown,
		// then clears it.
		Do ("click UIgms OnNoclick", "key escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Do ("key escape");
		Assert.Equal ("GameDeveloper", Application.loadedLevelName);
	}

	[Fact]
	public void MenuNativeAdOnlyWhenNetworkReachable ()
	{
		// The menu reads reachability while it is built, so it is set before each relaunch.
		Application.internetReachability = NetworkReachability.NotReachable;
		Relaunch ();
		Assert.Equal (0, Logged ("Ads: native ad shown"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Relaunch ();
		Assert.Equal (1, Logged ("Ads: native ad shown"));
	}

	[Fact]
	public void LevelSetUpShowsLabelsLevelAndLooks ()
	{
		PlayLevel (3);
		Assert.Equal ("3", Play ().CurrentLvLTXT.text);
		Assert.Equal ("4", Play ().NextLvLTXT.text);
		Assert.Equal ("Level3 Complete", Play ().LevelFinshMSG.text);
		Assert.True (Active ("Level3", "L3"));
		Assert.Equal ("black", Find ("Ball").GetComponent<MeshRenderer> ().material.name);
		Assert.Equal ("black", Find ("Ball").GetComponent<TrailRenderer> ().material.name);
		Assert.Equal ("Sky2", Find ("Sky").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void ProgressBarFillsWithRingsAndEmptiesOnFinish ()
	{
		PlayLevel (1);
		PassRings (4);
		// 4 of 11 rings is about 0.36364, compared to five decimals.
		Assert.Equal (4f / 11, Play ().SlideLevel.fillAmount, 5);
		Do ("enter Finish");
		Assert.Equal (0, Play ().SlideLevel.fillAmount);
	}

	[Fact]
	public void EscapeTwicePausesAndHomeReturnsToMenu ()
	{
		PlayLevel (1);
		Do ("key escape", "key escape");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("All_UI", "Canvas"));
		Assert.True (Active ("UIPause", "Canvas"));
		Do ("click GameManager OnClickBackToMM");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishAdvancesAndSavesLevelThenLoadsItTwoSecondsLater ()
	{
		PlayLevel (5);
		Do ("enter Finish");
		Assert.NotNull (Find ("EndPanel"));
		Assert.Equal (6, PlayerPrefs.GetInt (HelixGameManager.Game_CURR_LEVEL));
		Assert.Equal (6, PlayerPrefs.GetInt (HelixGameManager.Game_MAX_LEVEL));
		// Together with the Finish entry's own frame, the level must not change until two seconds
		// have passed.
		Do ("wait 1.5");
		Assert.Equal ("5", Play ().CurrentLvLTXT.text);
		Do ("wait 0.5");
		Assert.Equal ("6", Play ().CurrentLvLTXT.text);
		// Paused on the finish panel, the next-level button still loads the next level.
		Do ("enter Finish", "key escape", "key escape", "click EndPanel OnClickNextLvl", "wait 1");
		Assert.Equal ("7", Play ().CurrentLvLTXT.text);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LosingShowsPercentageLossButtonsAndNativeAd ()
	{
		PlayLevel (5);
		// Level 5 has 16 rings, so 8 of them gives 50%.
		PassRings (8);
		Do ("hit");
		Assert.Equal ("50% Complete", Play ().LevelFinshMSG.text);
		Assert.All (new[] { "LevelFinshMSG", "ReplayBtn", "MenuBtn", "NativeAd" }, name => Assert.NotNull (Find (name)));
		Assert.Equal (1, Logged ("Ads: native ad shown"));
		// Null here means the ball is no longer active or has been removed.
		Assert.Null (Find ("Ball"));
	}

	[Fact]
	public void EndPanelReplaysOnceOrGoesToMenuWithScoresReset ()
	{
		PlayLevel (1);
		PassRings (3);
		Do ("hit");
		Helix_UIFinish panel = Find ("EndPanel").GetComponent<Helix_UIFinish> ();
		panel.OnClickReplayBtn ();
		// The second tap must not close the native ad again.
		panel.OnClickReplayBtn ();
		Assert.Equal (1, Logged ("Ads: native ad closed"));
		Assert.Equal (0, ScoreColletion.helixScore + ScoreColletion.reversScore);
		// The replay's scene load happens in this frame.
		Host.Frame (Game.FRAME);
		Assert.NotNull (Find ("Ball"));
		PassRings (3);
		Do ("hit", "click EndPanel OnClickMainMenu");
		Assert.Equal (0, ScoreColletion.helixScore + ScoreColletion.reversScore);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraFollowsTheBallDownNeverUp ()
	{
		PlayLevel (1);
		Do ("ball -5");
		Assert.Equal (-5, Find ("Camera").transform.position.y);
		Do ("ball 3");
		// Moving the ball back up must leave the camera's y where it was.
		Assert.Equal (-5, Find ("Camera").transform.position.y);
	}

	[Fact]
	public void TimedObjectGoesAfterItsLifetime ()
	{
		PlayLevel (1);
		// Spark's lifetime is 3 seconds, counted from when the GamePlay scene was built.
		Do ("wait 2.5");
		Assert.NotNull (Find ("Spark"));
		Do ("wait 0.5");
		Assert.Null (Find ("Spark"));
	}

	[Fact]
	public void MoreGamesScreenOpensLinksAndAsksBeforeQuitting ()
	{
		Do ("click Menu OnClickGames", "click UIgms KnifeHitClick");
		Assert.Equal (1, Logged ("OpenURL market://details?id=com.knife.coin.hit.rush\n"));
		Do ("click UIgms OnNoclick");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Do ("click Menu OnClickGames", "click UIgms Onyeclick");
		// Closing the banner is logged through its OnDestroy.
		Assert.Equal (1, Logged ("Ads: banner closed"));
		Assert.True (Host.quit);
	}
}

public class Rules : GameTest
{
	[Fact]
	public void MaxLevelGrowsOnlyFromTheHighestAndLevelTwentyStays ()
	{
		// Current is 3 and highest 5, so finishing moves current only; highest grows only from the
		// highest level.
		PlayLevel (3, 5);
		Do ("enter Finish");
		Assert.Equal (4, PlayerPrefs.GetInt (HelixGameManager.Game_CURR_LEVEL));
		Assert.Equal (5, PlayerPrefs.GetInt (HelixGameManager.Game_MAX_LEVEL));
		// Level 20 is the last entry in GivenBullet; finishing it stays at 20.
		PlayLevel (20);
		Do ("enter Finish");
		Assert.Equal (20, Helix_Loader.HelixCurretnLevel);
		Assert.Equal (20, PlayerPrefs.GetInt (HelixGameManager.Game_MAX_LEVEL));
	}

	[Fact]
	public void VideoAdOnEveryOtherLoss ()
	{
		PlayLevel (1);
		// Two losses give one video ad.
		Do ("hit", "click EndPanel OnClickReplayBtn", "hit");
		Assert.Equal (1, Logged ("Ads: video ad shown"));
	}

	[Fact]
	public void EscapeCountsOnlyInPlayAndPausesOnTheSecondPress ()
	{
		PlayLevel (1);
		Do ("key escape");
		Assert.Equal (1, Time.timeScale);
		// After a loss, the escapes neither pause nor show the pause canvas.
		Do ("hit", "key escape", "key escape");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Active ("UIPause", "Canvas"));
	}

	[Fact]
	public void SoundToggleLeavesOtherStoredValuesAlone ()
	{
		// 5 is neither 0 nor 1, so the toggle must leave it and the sound as they are.
		PlayerPrefs.SetInt (HelixGameManager.Knife_AUDIO_TOGGLE, 5);
		Do ("click Menu OnClickAudioToggle");
		Assert.Equal (5, PlayerPrefs.GetInt (HelixGameManager.Knife_AUDIO_TOGGLE));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("SoundOn", SoundIcon ());
	}

	[Fact]
	public void FirstLaunchStepsRunOnlyOnce ()
	{
		// Had the first-launch step run again on relaunch, this key would go back to 1.
		PlayerPrefs.SetInt (HelixGameManager.All_Knife2, 0);
		Do ("click Menu OnClickAudioToggle");
		Relaunch ();
		Assert.Equal (0, PlayerPrefs.GetInt (HelixGameManager.All_Knife2));
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void LaterLevelsReuseEarlierLooks ()
	{
		// Levels 12 to 20 take the looks of levels 5 to 11, then 1 and 2.
		int[] reused = { 5, 6, 7, 8, 9, 10, 11, 1, 2 };
		for (int i = 0; i < reused.Length; i++)
			Assert.Equal (Looks (reused [i]), Looks (12 + i));
	}

	string Looks (int level)
	{
		PlayLevel (level);
		return Find ("Ball").GetComponent<MeshRenderer> ().material.name + " " + Find ("Sky").GetComponent<SpriteRenderer> ().sprite.name;
	}

	[Fact]
	public void MenuSoundSettingHoldsInGamePlay ()
	{
		// The menu's sound setting must still hold once GamePlay is loaded.
		Do ("click Menu OnClickAudioToggle", "click Menu OnPlayClick");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (0, AudioListener.volume);
	}
}
