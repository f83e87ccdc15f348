/*
 * When the player enters this trigger, stops the camera's CameraFollow and destroys the player.
 * Two seconds later it reloads the current scene if lives remain, or loads Game Over otherwise.
 */
using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col) 
	{
		
		if(col.gameObject.tag=="Player")
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled=false;

			Destroy (col.gameObject);
			// The coroutine runs on this object, so destroying the player does not stop it.
			StartCoroutine("ReloadGame");
		}
	}

	IEnumerator ReloadGame()
	{
		//wait for 2 sec
		yield return new WaitForSeconds(2);	
		
		if (Lives.KidLives>0)
			Application.LoadLevel (Application.loadedLevel);

		else Application.LoadLevel ("Game Over");


	}
}
