using System.Collections;
using UnityEngine;

/// <summary>
/// On the object named "ScoreHandler": counts coins and lives, keeps the best score, and after a
/// crash buys a continue with a life or ends the game.
/// </summary>
[System.Serializable]
public class scorehandler : MonoBehaviour
{
	public GameObject player;
	public int score;
	public int lives;
	public bool showhighscore;

	public virtual void AddScore ()
	{
		score += 1;
	}

	public virtual void AddLife ()
	{
		lives += 1;
	}

	public virtual void ShowScore ()
	{
		showhighscore = false;
	}

	public virtual void ShowHighScore ()
	{
		if (score > PlayerPrefs.GetInt ("HighScore"))
			PlayerPrefs.SetInt ("HighScore", score);
		showhighscore = true;
	}

	/// <summary>
	/// A life left buys a continue: the run goes on once RestartPlayer1's 1.6 s are over; with none
	/// the player's ShowScore ends the game.
	/// </summary>
	public virtual IEnumerator SaveMe ()
	{
		if (lives > 0) {
			lives -= 1;
			player.SendMessage ("RestartPlayer1");
			yield return new WaitForSeconds (1.6f);
			player.SendMessage ("PlayerMove");
		} else {
			player.SendMessage ("ShowScore");
		}
	}

	/// <summary>
	/// A new round: TEST2PLAYER and charactercontrollermover cannot put themselves back, so the
	/// level is loaded again; every other runner has RestartPlayer.
	/// </summary>
	public virtual void Restart ()
	{
		score = 0;
		if (player.GetComponent ("TEST2PLAYER") != null || player.GetComponent ("charactercontrollermover") != null)
			Application.LoadLevel (Application.loadedLevel);
		else
			player.SendMessage ("RestartPlayer");
	}

	public virtual void OnGUI ()
	{
		GUI.Label (new Rect (10, 10, Screen.width / 4, 30), "Score " + score);
		if (showhighscore)
			GUI.Label (new Rect (10, 40, Screen.width / 4, 30), "Best " + PlayerPrefs.GetInt ("HighScore"));
	}
}
