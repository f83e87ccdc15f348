using UnityEngine;
using UnityEngine.UI;

public class LevelLabel : MonoBehaviour {
	public int TimeShowingLabel;
	
	private float TimeCounter;
	private Text LevelText;

	void Awake()
	{
		LevelText = GetComponent<Text>();
	}
	
	// Use this for initialization
	void Start () 
	{
		// The label is destroyed TimeShowingLabel real seconds after Start, so pause does not
		// affect it.
		TimeCounter=Time.realtimeSinceStartup + TimeShowingLabel;
		// Scene index minus one, e.g. scene 2 shows "LEVEL 1".
		LevelText.text = "LEVEL " + (Application.loadedLevel-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.realtimeSinceStartup>TimeCounter)
		Destroy (gameObject);
	}
}
