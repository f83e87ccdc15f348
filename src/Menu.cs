/*
 * Draws the main menu with immediate-mode GUI: a full-screen image plus Play and Credits buttons
 * styled from copies of mainSkin styles. Everything is placed in a 1200x800 layout scaled per axis
 * to the screen.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public GUISkin mainSkin;
	GUIStyle PlayButton;
	GUIStyle Credits;
	bool pressbutton;

	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft; 

		PlayButton= new GUIStyle(mainSkin.GetStyle("Play"));
		Credits= new GUIStyle(mainSkin.GetStyle("Credits"));
	}

	void Update () 
	{
		
	}


	void OnGUI()
	{

		float wScale=(float)Screen.width/1200;
		float hScale=(float)Screen.height/800;
	
		Texture MenuImage=(Texture)Resources.Load("Menu");
		Texture Loading=(Texture)Resources.Load("Loading"); 
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuImage);
		
		if (GUI.Button (new Rect(650*wScale,350*hScale,300*wScale,200*hScale), "", PlayButton))
		{
			// Stays set, so the loading image is drawn on every GUI pass until the scene changes.
			pressbutton=true;
			Application.LoadLevel("Level1");
		}
		if (GUI.Button (new Rect(650*wScale,570*hScale,300*wScale,200*hScale), "", Credits))
		Application.LoadLevel("Credits");

 		if (pressbutton)
		GUI.Label (new Rect(400*wScale,350*hScale,400*wScale,300*hScale),Loading);

 		// Escape is polled inside OnGUI, which can run several times per frame.
 		if (Input.GetKeyDown(KeyCode.Escape))
		Application.Quit();
	}
}
