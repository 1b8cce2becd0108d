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
	public bool showscore;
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
		showscore = true;
		showhighscore = false;
	}

	public virtual void ShowHighScore ()
	{
		if (score > PlayerPrefs.GetInt ("HighScore"))
			PlayerPrefs.SetInt ("HighScore", score);
		showhighscore = true;
	}

	/// <summary>
	/// A life left buys a continue; with none the player's ShowScore ends the game.
	/// </summary>
	public virtual void SaveMe ()
	{
		if (lives > 0) {
			lives -= 1;
			player.SendMessage ("RestartPlayer1");
			player.SendMessage ("PlayerMove");
		} else {
			player.SendMessage ("ShowScore");
		}
	}

	public virtual void Restart ()
	{
		score = 0;
		showscore = false;
		player.SendMessage ("RestartPlayer", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnGUI ()
	{
		if (showscore)
			GUI.Label (new Rect (10, 10, Screen.width / 4, 30), "Score " + score);
		if (showhighscore)
			GUI.Label (new Rect (10, 40, Screen.width / 4, 30), "Best " + PlayerPrefs.GetInt ("HighScore"));
	}
}
