using UnityEngine;

/// <summary>
/// Sits on each ring's trigger and counts the rings that the ball passes.
/// </summary>
public class ScoreColletion : MonoBehaviour {

	public static int helixScore;
	public static float reversScore;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "BAll") {
			helixScore++;
			reversScore++;
		}
	}
}
