/*
 * Moves this object diagonally inside the min/max rectangle in FixedUpdate, turning back within
 * one unit of each edge and mirroring its x scale on horizontal turns. Movement stops while a
 * child CircularMotion reports true. Each such step starts a one-second coroutine that resets that
 * flag to false.
 */
using UnityEngine;
using System.Collections;

public class SpawnerMotion : MonoBehaviour {

	public Vector2 maxXAndY;
	public Vector2 minXAndY;
	public float moveSpeed;
	
	private Vector3 movement;  
	private float TargetX;
	private float TargetY;
	private float MoveX;
	private float MoveY;
	
	// Use this for initialization
	void Start () {

		// Random.Range(-1, 1) returns -1 or 0, so each direction starts positive or negative with
		// even chance.
		if (Random.Range (-1, 1) >= 0) {
				MoveX = 1;
		} else {
			MoveX = -1;
		}
		if (Random.Range (-1, 1) >= 0) {
				MoveY = 1;
		} else { 
			MoveY = -1;
		}

	}
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void FixedUpdate () 
	{
		float posX = transform.position.x;
		float posY = transform.position.y;

		// The MoveX checks keep Flip from running every step while the object sits inside the edge
		// margin.
		if (posX < minXAndY.x + 1 && MoveX != 1) {
				MoveX = 1;
				Flip ();
		}
		if (posX > maxXAndY.x - 1 && MoveX != -1) {
				MoveX = -1;
				Flip ();
		}
		if (posY > maxXAndY.y - 1) {
			MoveY = -1;

		}
		if (posY < minXAndY.y + 1) {
			MoveY = 1;
				
		}
		if (GetComponentInChildren<CircularMotion>().GetMatriuskaYesNo () == false) {
			UpdateMovement ();
		} else {
			StartCoroutine( Pause1seconds() );
		}
		
		KeepInBounds ();
	}
	
	void UpdateMovement()
	{
		movement = new Vector3 (MoveX, MoveY, 0.0f);
		movement *= Time.deltaTime * moveSpeed;
		transform.position += movement;
	}
	
	void Flip()
	{
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	void KeepInBounds()
	{
		float posX = transform.position.x;
		float posY = transform.position.y;
		
		posX = Mathf.Clamp(posX, minXAndY.x, maxXAndY.x);
		posY = Mathf.Clamp(posY, minXAndY.y, maxXAndY.y);
		
		transform.position = new Vector3(posX, posY, 0.0f);
	}
	IEnumerator Pause1seconds()
	{
		yield return new WaitForSeconds(1.0f);
		GetComponentInChildren<CircularMotion>().SetMatriuskaYesNo(false);
	}
}
