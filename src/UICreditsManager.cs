using UnityEngine;

public class UICreditsManager : MonoBehaviour {

	void Start() {
		// Use this for initialization
	}
	
	// Update is called once per frame
	void Update() {

		// Escape and the back button both return to the Menu scene.
		if (Input.GetKeyDown(KeyCode.Escape)){
			
			Application.LoadLevel("Menu");
			
		}
	}
	
	public void GoBack() {
		Application.LoadLevel("Menu");
	}
}
