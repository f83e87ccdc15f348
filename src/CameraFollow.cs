using UnityEngine;

/// <summary>
/// Trails the player only after it leaves a margin box around the camera, then eases toward it and
/// clamps the result to the min/max bounds.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
    public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
    public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
    public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.
    public Vector2 maxXAndY;		// The maximum x and y coordinates the camera can have.
    public Vector2 minXAndY;        // The minimum x and y coordinates the camera can have.

    
    private Transform player;		// Reference to the player's transform.

	
	
	void Awake ()
	{
		// Setting up the reference.
		player = GameObject.FindGameObjectWithTag ("Player").transform;

		// Aspect ratio: 1920x1080 gives 1.78, which falls in the 1.75 to 1.9 band. Only the x
		// bounds depend on the ratio. The bands don't overlap, so the order of the checks doesn't
		// matter. Below 1 or above 1.9, the inspector values are kept.
		float currentRatio = (float) Screen.width / Screen.height;


		if (currentRatio >= 1f && currentRatio < 1.55f) {
			maxXAndY.x = 17.4f;
			minXAndY.x = -18.3f;

		}
		if (currentRatio >= 1.55f && currentRatio < 1.65f) {
			maxXAndY.x = 14.8f;
			minXAndY.x = -15.5f;
		}
		if (currentRatio >= 1.65f && currentRatio < 1.69f) {
			maxXAndY.x = 14.0f;
			minXAndY.x = -15.0f;
		}
		if (currentRatio >= 1.75f && currentRatio <= 1.9f) {
			maxXAndY.x = 13.0f;
			minXAndY.x = -13.7f;
		}
		if (currentRatio >= 1.69f && currentRatio < 1.75f) {
			maxXAndY.x = 13.7f;
			minXAndY.x = -14.5f;
		}

	}





	bool CheckXMargin()
	{
		// Returns true if the distance between the camera and the player in the x axis is greater than the x margin.
		return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }


    bool CheckYMargin()
    {
        // Returns true if the distance between the camera and the player in the y axis is greater than the y margin.
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }


	void FixedUpdate ()
	{
		// In FixedUpdate, Time.deltaTime is the fixed step. With smooth 8 and a 0.02 s step, the
		// camera closes 16% of the gap per step.
		TrackPlayer ();
	}


	void TrackPlayer ()
	{
		// By default the target x and y coordinates of the camera are it's current x and y coordinates.
		float targetX = transform.position.x;
		float targetY = transform.position.y;

		// If the player has moved beyond the x margin...
		if (CheckXMargin ()) {
			// ... the target x coordinate should be a Lerp between the camera's current x position and the player's current x position.
			targetX = Mathf.Lerp (transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }

        // If the player has moved beyond the y margin...
        if (CheckYMargin())
        {
            // ... the target y coordinate should be a Lerp between the camera's current y position and the player's current y position.
            targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
        }

        // The target x and y coordinates should not be larger than the maximum or smaller than the minimum.
        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        // Clamping runs after the lerp, so the bounds hold even when the player is outside them.
        // The y bounds only ever come from the inspector.
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);

        // Set the camera's position to the target position with the same z component.
        transform.position = new Vector3(targetX, targetY, transform.position.z);
    }

}
