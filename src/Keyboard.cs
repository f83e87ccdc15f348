/*
 * Maps keys onto PlayerControl's static jump flags and a pause toggle. A jump press on the ground
 * starts a jump, a press in the air sets stopjump, and a pause freezes Time.timeScale.
 */
using UnityEngine;

public class Keyboard : MonoBehaviour {
	private bool paused;
	void Start () {

		paused=false;
	}
	
	void Update () {

		if (Level.EndOfGame)
		{
			paused=true;
		}

		if (Input.GetButtonDown("Jump")&& PlayerControl.grounded)
		{
			PlayerControl.jump=true;
			PlayerControl.stopjump=false;
		}
		
		if (Input.GetButtonDown("Jump")&& !PlayerControl.grounded)
		{
			PlayerControl.stopjump=true;
		}

		if (Input.GetButtonDown("Fire1"))
		{
			
		}
		if (Input.GetButtonDown("Fire2"))
		{

		}

		if (Input.GetKeyUp(KeyCode.P))
		{		
			paused=!paused;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel ("Menu");
	}

	void OnGUI()
	{
		if (paused)
		Time.timeScale=0f;
		else Time.timeScale=1f;
	}
}
