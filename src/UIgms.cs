/*
 * Backs the buttons on a screen that confirms quitting and lists other apps. The yes button
 * destroys the banner through Helix_banner and quits, and the no button returns to MainMenu. Every
 * other handler passes one fixed market URL to Application.OpenURL, which the platform opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIgms : MonoBehaviour {

	/// <summary>
	/// Each field holds the target of exactly one handler below, so changing a listing means
	/// editing only its string.
	/// </summary>
	string junglLion="market://details?id=com.lion.run.bellevia.runner";
	string LearnKidsAbcdE="market://details?id=com.learn.puzzle.kids.ed";
	string ABCDEFKids="market://details?id=com.abc.alphabets.puzzle.kids";
	string PuzzleFRUIT="market://details?id=com.fruit.vegetable.puzzle.mt";
	string PUZZLESHAP="market://details?id=com.kids.puzzle.shape";
	string PUZZLEANIMALE="market://details?id=com.animal.puzzle.kids.mat";
	string Educational="market://details?id=com.bellevia.all.soundabcalghbt.fruitsanimale";
	string PuzzleAlphabets="market://details?id=com.kids.alphabets.puzzle.mat";
	string SHOOTERBALLOONS="market://details?id=com.balloon.shoot.archery.xp";
	string SHOOTERBirds="market://details?id=com.bird.hunting.shooter.matrix";
	string KnifeHit="market://details?id=com.knife.coin.hit.rush";
	string RiseGoUp="market://details?id=com.rise.goup.bellevia";
	string AbcSoundKids="market://details?id=com.bellevia.soundabcplay.phonic";
	string floppyBall="market://details?id=com.drem.falppy.ball";
	string MatukiGame="market://details?id=com.janmashtami.matki.arrow.met";
	string HelixGames3d="market://details?id=com.helix.jump.hit.ball";

	public void Onyeclick(){
		// Calls the banner's OnDestroy directly before quitting. This needs an active object named
		// Banner, or the lookup returns null and the call throws.
		GameObject.Find ("Banner").GetComponent<Helix_banner> ().OnDestroy ();
		// Application.Quit is ignored in the editor.
		Application.Quit ();
	}

	public void OnNoclick(){
		// Loads by name, so MainMenu must be in the build settings.
		SceneManager.LoadScene ("MainMenu");
	}

	/// <summary>
	/// Each remaining handler opens only the field it names, so wiring a button to the wrong method
	/// opens a different listing.
	/// </summary>
	public void Pzle_AnimaleClick()
	{
		Application.OpenURL(PUZZLEANIMALE);
	}

	public void On_EducaiotnalClick()
	{
		Application.OpenURL (Educational);
	}
	public void Pzle_ShapClick()
	{
		Application.OpenURL(PUZZLESHAP);
	}

	public void ABCDKids_Click()
	{
		Application.OpenURL(ABCDEFKids);
	}

	public void pzle_fruitClick()
	{
		Application.OpenURL(PuzzleFRUIT);
	}

	public void Shot_BirdshotClick()
	{
		Application.OpenURL(SHOOTERBirds);
	}
	public void Shot_BalloonClick()
	{
		Application.OpenURL(SHOOTERBALLOONS);
	}


	public void LerarnKids_Click()
	{
		Application.OpenURL(LearnKidsAbcdE);
	}

	public void Pzle_AlphabtesClick()
	{
		Application.OpenURL(PuzzleAlphabets);
	}
	public void Jungle_LionClick()
	{
		Application.OpenURL(junglLion);
	}
	public void abcNEWSoundClcik()
	{
		Application.OpenURL(AbcSoundKids);
	}
	public void riseGoClick()
	{
		Application.OpenURL(RiseGoUp);
	}
	public void floppyBallclick()
	{
		Application.OpenURL(floppyBall);
	}

	public void KnifeHitClick()
	{
		Application.OpenURL(KnifeHit);
	}

	public void MatukiClick()
	{
		Application.OpenURL(MatukiGame);
	}
	public void HelixOnClick()
	{
		Application.OpenURL(HelixGames3d);
	}
}
