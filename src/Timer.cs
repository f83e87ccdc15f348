/*
 * Counts elapsed seconds on this Text; once the game ends with lives left, saves whole seconds
 * plus the total read at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private float timer;
	private Text TimerText;
	private int TotalTime;
	
	void Awake () 
	{
		TimerText = GetComponent< Text >();
		TotalTime = PlayerPrefs.GetInt ("TotalTime");
	}
	void Update ()
	{
		timer += Time.deltaTime;
		TimerText.text = "Time: "+ (int)timer;
		if (Level.EndOfGame && Lives.KidLives > 0) {
						PlayerPrefs.SetInt ("TotalTime", (int)timer + TotalTime);
				}
	}
}
