using UnityEngine;

public class tutoriallabel : MonoBehaviour {

	public int TimeShowingLabel;
	private float TimeCounter;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		// The deadline uses real time, so it still expires while timeScale is zero.
		TimeCounter = Time.realtimeSinceStartup + TimeShowingLabel;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.realtimeSinceStartup > TimeCounter ) {
			Destroy (gameObject);
		}
	
	}
}
