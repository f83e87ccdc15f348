/*
 * Moves the object on a unit circle centred on its start position at speed radians per game-time
 * second. The first frame places it about one unit right of where it was put; speed 3.14 takes
 * about two seconds per turn.
 */
using UnityEngine;

public class PlatformCircularMotion : MonoBehaviour {
	public float speed;

	private float PosX;
	private float PosY;
	private float BeginX;
	private float BeginY;
	private float TimeCounter;
	
	// Use this for initialization
	void Start () 
	{
		BeginX=transform.position.x;
		BeginY=transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		TimeCounter +=Time.deltaTime;
		PosX = Mathf.Cos(TimeCounter * speed);
		PosY =Mathf.Sin(TimeCounter * speed);

		transform.position=new Vector2(BeginX+PosX,BeginY+PosY);
	}

}
