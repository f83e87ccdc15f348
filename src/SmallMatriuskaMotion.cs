/*
 * Moves this object toward the Player-tagged object while PlayerControl.Alive holds. Its heading
 * stays fixed except when it points strongly right or up. It destroys the object once it leaves a
 * fixed rectangle.
 */
using UnityEngine;

public class SmallMatriuskaMotion : MonoBehaviour {
	
	public float moveSpeed;
	Transform Target;
	private Vector3 moveDirection;
	private Vector3 currentPosition;
	
	void Awake () {
		if (PlayerControl.Alive) {
			Target = GameObject.FindGameObjectWithTag ("Player").transform;
			currentPosition = transform.position;
			moveDirection = Target.transform.position - currentPosition;
			moveDirection.z = 0;
			moveDirection.Normalize ();
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		currentPosition = transform.position;

		if (PlayerControl.Alive) {
			Vector3 FinalPosition;
			
			// The heading is unit length, so re-aiming happens only when x or y exceeds 0.8; a
			// heading of (0.6, 0.8) stays unchanged.
			if (moveDirection.x > 0.8f || moveDirection.y > 0.8f) {

				moveDirection = Target.transform.position - currentPosition;

			}
			moveDirection.z = 0;
			
			moveDirection.Normalize ();
			FinalPosition = moveDirection * moveSpeed + currentPosition;
			// Lerping by deltaTime toward a point moveSpeed ahead moves the object about moveSpeed
			// units per second.
			transform.position = Vector3.Lerp (currentPosition, FinalPosition, Time.deltaTime);
		}

					DestroyIfOutOfBounds ();		
	}
	void DestroyIfOutOfBounds(){

		if (transform.position.x > 33 || transform.position.x < -33 || transform.position.y > 95 || transform.position.y < -20) {
			
			GetComponent<Renderer>().enabled = false;
			GetComponent<Renderer>().tag = "Untagged";
			Destroy (gameObject);
			
		}
	}
}
