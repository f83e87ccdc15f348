/*
 * Runs the high-score screen. It locks the display to landscape, sends Escape back to the Menu
 * scene and restarts play through the Intro scene. Sharing builds a score message from two saved
 * PlayerPrefs values and opens a tweet-composing page with that text URL-escaped.
 */
using UnityEngine;

public class HighScoreGUI : MonoBehaviour {

	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	int totalpoints;
	int totaltime;
	int TotalHighScore;
	public string gameurl="https://play.google.com/store/apps/details?id=com.BelvaRen.Dreams&hl=es";
	string message=string.Empty;

	void Start () {

		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel("Menu");
	}

	public void PlayAgain ()
	{
		Application.LoadLevel("Intro");
	}

	public void Twitit()
	{
		totaltime=PlayerPrefs.GetInt("TotalTime");
		totalpoints=PlayerPrefs.GetInt("TotalPoints");
		// Both keys default to 0 when missing, so the shared score is points minus time; for
		// example 500 points and 120 time give 380.
		TotalHighScore=totalpoints-totaltime;

		message="I've reached " + TotalHighScore + " points in Dreamer Kid mobile game, I bet you can not beat this, Try it for FREE! " +gameurl;

		ShareToTwitter (message);
	}

	private void ShareToTwitter(string textToDisplay) {
		Application.OpenURL(
			TWITTER_ADDRESS +
			"?text=" + WWW.EscapeURL(textToDisplay) +
			"&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
}
