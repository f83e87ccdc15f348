/*
 * Copies the saved life count into the static KidLives, which other scripts read and decrement,
 * and shows the matching health texture. Without a saved key KidLives is left unchanged; a count
 * of 0 keeps the current texture.
 */
using UnityEngine;

public class Lives : MonoBehaviour {
	public Texture2D Health1;
	public Texture2D Health2;
	public Texture2D Health3;
	public static int KidLives;

	void Start ()
	{
		if (PlayerPrefs.HasKey ("KidLives"))
		{
			KidLives=PlayerPrefs.GetInt("KidLives");				
			switch (KidLives)
			{
				case 3:
				GetComponent<GUITexture>().texture = Health3;
				break;
				
				case 2:
				GetComponent<GUITexture>().texture = Health2;
				break;
				
				case 1:
				GetComponent<GUITexture>().texture = Health1;
				break;
				
				case 0:
				break;
			}
		}

		else {}
	}
	
	void Update () {
		
	}
}
