/*
 * Keeps one instance alive across scene loads. The first Awake registers itself and calls
 * DontDestroyOnLoad, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {
	
	private static MyUnitySingleton instance=null;	
	public static MyUnitySingleton Instance
	{
		get{ return instance;}
	}

	
	void Awake()
	{
		
		if (instance!=null && instance!=this)
		{
			
			Destroy(gameObject);
			return;
			
		}
		instance=this;
		DontDestroyOnLoad(gameObject);
	}

}
