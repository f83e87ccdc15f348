/*
 * Mirrors another Text's string into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerShadow : MonoBehaviour {
	public Text guiCopy;
	private Text TimerShadowText;
	
	void Awake () 
	{
		TimerShadowText = GetComponent< Text >();
	}
	void Update ()
	{
		TimerShadowText.text = guiCopy.text;
	}
}
