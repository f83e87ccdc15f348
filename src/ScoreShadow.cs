/*
 * Copies another Text's string into this object's Text every frame, mirroring it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreShadow : MonoBehaviour {
	public Text guiCopy;
	private Text ScoreShadowText;
	
	void Awake () 
	{
		ScoreShadowText = GetComponent< Text >();
	}
	void Update ()
	{
		ScoreShadowText.text = guiCopy.text;
	}
}
