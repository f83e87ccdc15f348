using UnityEngine;


public class UIGameOverManager : MonoBehaviour{

	void Start() {
		// Use this for initialization
	}
	
	// Update is called once per frame
	void Update() {

		if (Input.GetKeyDown(KeyCode.Escape)){
			
			Application.LoadLevel("Menu");
			
		}
	}

	/// <summary>
	/// Play again goes to the Menu, not straight back into a level.
	/// </summary>
	public void PlayAgain() {
		Application.LoadLevel("Menu");
	}
}
