/*
 * Other code raises the static flags to request a sound. Each frame this reads the saved volume
 * and mute settings, plays each raised clip once at the main camera and clears its flag.
 */
using UnityEngine;

public class SoundMusic : MonoBehaviour {

	public static bool OnOff;
	public  static bool boolpickup;
	public static bool booljump;
	public static bool boolmatriuska;
	public static bool boolOuch;

	public  AudioSource Music;

	public AudioClip pickupClip;
	public AudioClip JumpClick;
	public AudioClip MatriuskaSon;
	public AudioClip Ouch;
	
	void Awake () 
	{
		OnOff = true;
		boolpickup = false;
		booljump = false;
		boolmatriuska = false;
		boolOuch = false;
	}
	
	void Start () 
	{	
		

	}
	
	void Update () 
	{
		// Volume is read again every frame, so a settings change takes effect at once.
		Music.volume = PlayerPrefs.GetFloat ("Volumen");

		if(PlayerPrefs.GetInt("Mute")==1)
		{
			Music.mute = true;
			OnOff = false;
		}
		else
		{
			Music.mute = false;
			OnOff = true;
		}
		
		
		// While muted, the flags stay raised, so requested sounds play as soon as mute is turned
		// off.
		if(OnOff)
		{
			if(boolpickup)
			{
				AudioSource.PlayClipAtPoint(pickupClip, Camera.main.transform.position);
				boolpickup = false;
			}

			if(booljump)
			{
				AudioSource.PlayClipAtPoint(JumpClick, Camera.main.transform.position);
				booljump = false;
			}
			
			if(boolmatriuska)
			{
				AudioSource.PlayClipAtPoint(MatriuskaSon, Camera.main.transform.position);
				boolmatriuska = false;
			}
			
			if(boolOuch)
			{
				AudioSource.PlayClipAtPoint(Ouch, Camera.main.transform.position);
				boolOuch = false;
			}
		}
	}
}
