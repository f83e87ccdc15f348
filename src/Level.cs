/*
 * Runs one level of collectible dream objects, lighting them one at a time. ScorePickup takes a
 * touched object's name, awards BigPoint for the lit one and SmallPoint for any other, and lights
 * the next object still tagged Pickup. The cont counter starts at the array length and drops once
 * per pickup. At zero, or when Q is pressed, the static EndOfGame flag is raised, and while lives
 * remain Update starts NextLevel. NextLevel slows time, shows the loading image, stores the next
 * level number in PlayerPrefs and loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class Level : MonoBehaviour {
	public GameObject[] dreamsobjects = new GameObject[50];
	/// <summary>
	/// Index of the lit object; it starts at 0, so dreamsobjects[0] is lit first.
	/// </summary>
	int actual;
	/// <summary>
	/// Index queued to be lit after actual; searches move it forward past objects not tagged Pickup
	/// and wrap it to 0 at the array end.
	/// </summary>
	int next=1;
	/// <summary>
	/// Scratch index found by name in ScorePickup and reset to 0 after every call.
	/// </summary>
	int touched=0;
	int cont;
	int totaldreams;
	Animator anim; 
	public int BigPoint;
	public int SmallPoint;
	/// <summary>
	/// Static so Keyboard can pause on it; Awake clears it each time a level object is created.
	/// </summary>
	public static bool EndOfGame;
	/// <summary>
	/// Stays true for about five real-time seconds; until then Update starts another Tutorial
	/// coroutine every frame and the first one to finish clears it.
	/// </summary>
	bool tutorial=true;
	bool nextlevel;

	void Awake()
	{
		// Awake runs before Start, so anim already refers to the first object's Animator when
		// Start lights it.
		anim=dreamsobjects[actual].GetComponent<Animator>();
		EndOfGame = false;
		cont=dreamsobjects.Length;
		SoundMusic.OnOff = true;
	}

	// Use this for initialization
	void Start () 
	{
		// Only the first object is scaled up and lit here; the others keep their scene state until
		// ScorePickup lights them.
		dreamsobjects[actual].transform.localScale = Vector3.one;
		dreamsobjects[actual].transform.GetComponent<Light>().enabled=true;
		anim.SetBool("Light",true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (tutorial)
		StartCoroutine("Tutorial");

		// Q ends the level by the same path as collecting everything.
		if (Input.GetKeyDown(KeyCode.Q))
		EndOfGame = true;

		// EndOfGame stays true, so this starts NextLevel again on each frame until the scene
		// changes.
		if(EndOfGame && Lives.KidLives>0)
		StartCoroutine("NextLevel");
	}

	/// <summary>
	/// The name search starts at index 0 and stops at the first match, so names need to be unique;
	/// a name missing from the array runs the index past the end and throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void ScorePickup(string name)
	{
		while(name!=dreamsobjects[touched].name)
		touched++;

		//a veces la posición toca una esfera dos veces
		if (next==touched )
		{
			// When the touched object is the queued one, next is searched again for an object
			// tagged Pickup; with one pickup left it is pinned to actual instead.
			if (cont==1)
			next=actual;

			else
			{
			while (dreamsobjects[next].tag!="Pickup" && next <= dreamsobjects.Length-1)
			{
				next++;
				if (next >=dreamsobjects.Length)
				next=0;
			}
		  }
		}  
		
		// Touching the lit object scores BigPoint, lights and scales the queued object, makes it
		// actual and queues a new next; any other object scores only SmallPoint.
		if (actual==touched)
		{
			Score.score+=BigPoint;
			totaldreams++;
			anim=dreamsobjects[next].GetComponent<Animator>();
			dreamsobjects[next].transform.GetComponent<Light>().enabled=true;
			dreamsobjects[next].transform.localScale = Vector3.one;
			anim.SetBool("Light",true); 
			actual=next;

			if (cont==1)
			next=actual;

			else
			{
			while (dreamsobjects[next].tag!="Pickup" && next <= dreamsobjects.Length)
			{
				next++;
				if (next >=dreamsobjects.Length)
				next=0;
			}
		  }
		}
		else Score.score+=SmallPoint;

		// Reset so the next call searches from index 0 again.
		touched=0;

		// Every call counts down, whichever object was touched; with 50 slots the 50th call ends
		// the level and turns SoundMusic.OnOff off.
		cont--;
		if (cont==0)
		{
			EndOfGame = true;
			SoundMusic.OnOff = false;
		}
	}

	/// <summary>
	/// Measures five seconds with realtimeSinceStartup, so a paused timeScale does not stretch the
	/// wait, and checks once a frame.
	/// </summary>
	IEnumerator Tutorial()
	{		
		var pauseEndTime = Time.realtimeSinceStartup + 5f;
		
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		tutorial=false;
	}

	/// <summary>
	/// Runs the game at a tenth of normal speed for one real-time second while the loading image
	/// and LoadLevelText's LOADING show. It restores full speed before changing scene so the new
	/// scene starts unslowed.
	/// </summary>
	IEnumerator NextLevel()
	{
		nextlevel=true;
		LoadLevelText.loadlevel=true;
		Time.timeScale = 0.1f;
		var pauseEndTime = Time.realtimeSinceStartup + 1f;
		
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		Time.timeScale = 1;

		// For build index n from 2 to 30, it saves n+1 as CurrentLevel and loads the scene named
		// Level followed by n-1; for example, index 2 stores 3 and loads Level2.
		switch (Application.loadedLevel)
		{
			case 2:
			PlayerPrefs.SetInt("CurrentLevel", 3);
			Application.LoadLevel ("Level2");
			break;
		
			case 3:
			PlayerPrefs.SetInt("CurrentLevel", 4);
			Application.LoadLevel ("Level3");
			break;
			
			case 4:
			PlayerPrefs.SetInt("CurrentLevel", 5);
			Application.LoadLevel ("Level4");
			break;
			
			case 5:
			PlayerPrefs.SetInt("CurrentLevel", 6);
			Application.LoadLevel ("Level5");
			break;

			case 6:
			PlayerPrefs.SetInt("CurrentLevel", 7);
			Application.LoadLevel ("Level6");
			break;
			
			case 7:
			PlayerPrefs.SetInt("CurrentLevel", 8);
			Application.LoadLevel ("Level7");
			break;

			case 8:
			PlayerPrefs.SetInt("CurrentLevel", 9);
			Application.LoadLevel ("Level8");
			break;

			case 9:
			PlayerPrefs.SetInt("CurrentLevel", 10);
			Application.LoadLevel ("Level9");
			break;

			case 10:
			PlayerPrefs.SetInt("CurrentLevel", 11);
			Application.LoadLevel ("Level10");
			break;

			case 11:
			PlayerPrefs.SetInt("CurrentLevel", 12);
			Application.LoadLevel ("Level11");
			break;

			case 12:
			PlayerPrefs.SetInt("CurrentLevel", 13);
			Application.LoadLevel ("Level12");
			break;

			case 13:
			PlayerPrefs.SetInt("CurrentLevel", 14);
			Application.LoadLevel ("Level13");
			break;

			case 14:
			PlayerPrefs.SetInt("CurrentLevel", 15);
			Application.LoadLevel ("Level14");
			break;

			case 15:
			PlayerPrefs.SetInt("CurrentLevel", 16);
			Application.LoadLevel ("Level15");
			break;

			case 16:
			PlayerPrefs.SetInt("CurrentLevel", 17);
			Application.LoadLevel ("Level16");
			break;

			case 17:
			PlayerPrefs.SetInt("CurrentLevel", 18);
			Application.LoadLevel ("Level17");
			break;

			case 18:
			PlayerPrefs.SetInt("CurrentLevel", 19);
			Application.LoadLevel ("Level18");
			break;

			case 19:
			PlayerPrefs.SetInt("CurrentLevel", 20);
			Application.LoadLevel ("Level19");
			break;

			case 20:
			PlayerPrefs.SetInt("CurrentLevel", 21);
			Application.LoadLevel ("Level20");
			break;

			case 21:
			PlayerPrefs.SetInt("CurrentLevel", 22);
			Application.LoadLevel ("Level21");
			break;

			case 22:
			PlayerPrefs.SetInt("CurrentLevel", 23);
			Application.LoadLevel ("Level22");
			break;

			case 23:
			PlayerPrefs.SetInt("CurrentLevel", 24);
			Application.LoadLevel ("Level23");
			break;

			case 24:
			PlayerPrefs.SetInt("CurrentLevel", 25);
			Application.LoadLevel ("Level24");
			break;

			case 25:
			PlayerPrefs.SetInt("CurrentLevel", 26);
			Application.LoadLevel ("Level25");
			break;

			case 26:
			PlayerPrefs.SetInt("CurrentLevel", 27);
			Application.LoadLevel ("Level26");
			break;

			case 27:
			PlayerPrefs.SetInt("CurrentLevel", 28);
			Application.LoadLevel ("Level27");
			break;			
			
			case 28:
			PlayerPrefs.SetInt("CurrentLevel", 29);
			Application.LoadLevel ("Level28");
			break;
			
			case 29:
			PlayerPrefs.SetInt("CurrentLevel", 30);
			Application.LoadLevel ("Level29");
			break;
			
			case 30:
			PlayerPrefs.SetInt("CurrentLevel", 31);
			Application.LoadLevel ("Level30");
			break;
			
			// Index 31 goes to HighScore and leaves CurrentLevel unchanged.
			case 31:
			Application.LoadLevel ("HighScore");
			break;

			// Index 1 and any unmapped index only log, so no scene is loaded.
			case 1:
			Debug.Log ("NO SUCH LEVEL"); 
			break;
			
			default:
			Debug.Log ("NO SUCH LEVEL");
			break;
		}
	}	
	
	void OnGUI()
	{
		// The layout is authored for 1200x800 and scaled per axis; on 1920x1080, wScale 1.6 and
		// hScale 1.35 put the image at x 800, y 405.
		float wScale=(float)Screen.width/1200;
		float hScale=(float)Screen.height/800;
		Texture Loading=(Texture)Resources.Load("Loading"); 

		if (nextlevel)
		GUI.Label (new Rect(500*wScale,300*hScale,300*wScale,300*hScale),Loading);
	}
}
