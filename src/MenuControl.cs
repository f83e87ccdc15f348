/*
 * Binds an options screen to PlayerPrefs. The slider loads from and saves to Volumen, and the
 * toggle writes Mute as 1 or 0. Update re-reads Mute every frame, so the toggle shows the stored
 * value.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuControl : MonoBehaviour {

	public Toggle SoundButton;
	public Slider ControlVolumen;

	void Awake () 
	{
	
	}

	void Start () 
	{
		ControlVolumen.value=PlayerPrefs.GetFloat("Volumen");
	}

	void Update () 
	{
		if(PlayerPrefs.GetInt("Mute")==1)
		{
			SoundButton.isOn=true;
		}
		else SoundButton.isOn=false;
	}

	 public void Mute()
	{
		if (SoundButton.isOn)
		{
			PlayerPrefs.SetInt("Mute", 1);
		}
		else PlayerPrefs.SetInt("Mute", 0);
	}

	public void Volume()
	{
		PlayerPrefs.SetFloat("Volumen", ControlVolumen.value);
	}	
}
