/*
 * Shows the saved points total minus the saved time total in this object's Text, with a font size
 * picked from the screen width.
 */
using UnityEngine;
using UnityEngine.UI;


public class HighScore : MonoBehaviour {

    int totalpoints;
    int totaltime;
    int TotalHighScore;

    Text text;
	void Start () {

        text = GetComponent<Text> ();

        Size();

        totaltime = PlayerPrefs.GetInt("TotalTime");
        totalpoints = PlayerPrefs.GetInt("TotalPoints");

        // Missing keys read as 0; 500 points with 120 time shows 380.
        TotalHighScore = totalpoints - totaltime;
		text.text = " " + TotalHighScore.ToString ();
	
	}


    void Size()
    {

		if (Screen.width<= 500) {
			text.fontSize = 30;

		}

		if (Screen.width> 500 && Screen.width < 900) {
			text.fontSize = 60;

		}
		if (Screen.width>= 900) {
			text.fontSize = 80;
		
		}




    }

}
