/*
 * Drives the main menu by setting Animator bool flags on its buttons and dialogs, and starts or
 * resumes play through PlayerPrefs and scene loads. It draws a Loading texture once a load is
 * requested. StartGame and OpenSettings hide the menu buttons, while No and CloseSettings show
 * them again. Escape quits the application.
 */
using UnityEngine;


public class UIManagerScript : MonoBehaviour{

	public Animator startButton;
	public Animator settingsButton;
	public Animator dialog;
	public Animator creditsButton;
	public Animator ResumeButton;
	public Animator areyousure;
	bool nextlevel;

	void Start() {
		// Use this for initialization
		nextlevel = false;
	}
	
	// Update is called once per frame
	void Update() {

		if (Input.GetKeyDown(KeyCode.Escape)){

			Application.Quit();
		
		}
	}

	public void StartGame() {

		startButton.SetBool ("isHiddenStart", true);
		settingsButton.SetBool ("isHiddenSettings", true);
		creditsButton.SetBool ("isHiddenCredits", true);
		ResumeButton.SetBool ("isHiddenResume", true);
		areyousure.SetBool ("isHiddenareyousure", true);
	}

	public void ResumeGame()
	{
		nextlevel = true;
		// A saved life count of 1 or less, including a missing key read as 0, is raised to 1
		// before resuming.
		if (PlayerPrefs.GetInt ("KidLives") <= 1) {
						PlayerPrefs.SetInt ("KidLives", 1);
				}
		// Loads the scene by the build index saved under CurrentLevel; Yes sets that index to 2.
		Application.LoadLevel(PlayerPrefs.GetInt ("CurrentLevel"));
		
	}

	public void Yes()
	{
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		PlayerPrefs.SetInt ("KidLives", 3);
		PlayerPrefs.SetInt ("TotalTime", 0);
		PlayerPrefs.SetInt ("TotalPoints", 0);
		nextlevel = true;
		Application.LoadLevel("Level1");
		
	}

	public void No()
	{
		startButton.SetBool ("isHiddenStart", false);
		settingsButton.SetBool ("isHiddenSettings", false);
		creditsButton.SetBool ("isHiddenCredits", false);
		ResumeButton.SetBool ("isHiddenResume", false);
		areyousure.SetBool ("isHiddenareyousure", false);
	}

	public void OpenCredits() {

		Application.LoadLevel("Credits");
	}

	public void OpenSettings() {

		startButton.SetBool ("isHiddenStart", true);
		settingsButton.SetBool ("isHiddenSettings", true);
		creditsButton.SetBool ("isHiddenCredits", true);
		dialog.SetBool ("ishiddendlgsettings", false);
		ResumeButton.SetBool ("isHiddenResume", true);
	}

	public void CloseSettings(){

		startButton.SetBool ("isHiddenStart", false);
		settingsButton.SetBool ("isHiddenSettings", false);
		creditsButton.SetBool ("isHiddenCredits", false);
		dialog.SetBool ("ishiddendlgsettings", true);
		ResumeButton.SetBool ("isHiddenResume", false);
	}
	void OnGUI(){

		// Scales a layout designed for 1200x800 to the current screen; at 1920 wide, wScale is
		// 1.6.
		float wScale = (float)(Screen.width/1200.0);
		float hScale = (float)(Screen.height/800.0);
		Texture Loading = (Texture)Resources.Load("Loading");
		// nextlevel is set before each scene load, so the label shows until the new scene replaces
		// this one.
		if(nextlevel){
			GUI.Label(new Rect(375.0f*wScale,300.0f*hScale,225.0f*wScale,300.0f*hScale),Loading);

		}
		
	}
}
