using UnityEngine;

/// <summary>
/// Pins this object to the player at a fixed world-space offset every frame.
/// </summary>
public class FollowPlayer : MonoBehaviour {

    public Vector3 offset;
    private Transform player;
    // Use this for initialization
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = player.transform.position + offset;
	}
}
