/*
 * Shows LOADING on this Text once Level.NextLevel raises the static loadlevel flag; Awake clears
 * it when this object is created.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevelText : MonoBehaviour {
	public static bool loadlevel;
	
	private float TimeCounter;
	private Text LoadText;

	void Awake()
	{
		loadlevel=false;
		LoadText= GetComponent<Text>();
	}

	void Start () {
	}
	
	void Update () {

		if (loadlevel)
		{
			LoadText.text="LOADING";
		}
	}
}
