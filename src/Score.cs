/*
 * Shows the static score on this Text every frame; once the game ends with lives left, it saves
 * score plus the total read at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public static int score = 0;
	private int TotalScore;
	private Text ScoreText;
	
	void Awake () 
	{
		ScoreText = GetComponent< Text >();
		score = 0;
		TotalScore = PlayerPrefs.GetInt ("TotalPoints");
	}
	void Update ()
	{
		ScoreText.text = "Score: " + score;
		if (Level.EndOfGame && Lives.KidLives > 0) {
						PlayerPrefs.SetInt ("TotalPoints", score + TotalScore);
				}
	}
}
