// A small working replacement for the third-party touch d-pad that PlayerControl uses, written from
// its callers: a finger that goes down in the left half of the screen becomes the d-pad.
using UnityEngine;

public class DynamicDpad : MonoBehaviour
{
    public float radius = 100f;
    int finger = -1;
    Vector2 start, current;

    public bool HasTouch => finger >= 0;

    /// <summary>Horizontal distance from where the finger went down, over the radius, -1 to 1.</summary>
    public float X => HasTouch ? Mathf.Clamp((current.x - start.x) / radius, -1f, 1f) : 0f;

    void Update()
    {
        foreach (Touch t in Input.touches)
        {
            if (!HasTouch && t.phase == TouchPhase.Began && t.position.x < Screen.width / 2f)
            {
                finger = t.fingerId;
                start = t.position;
            }
            if (t.fingerId != finger)
                continue;
            current = t.position;
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                finger = -1;
        }
    }

    public void PositionGUITexture(GUITexture dpadGui) => Place(dpadGui, start);

    public void PositionKnobGUITexture(GUITexture dpadKnobGui) => Place(dpadKnobGui, current);

    // GUITexture positions use viewport coordinates from 0 to 1. Z is kept.
    void Place(GUITexture image, Vector2 screen) =>
        image.transform.position = new Vector3(screen.x / Screen.width, screen.y / Screen.height, image.transform.position.z);
}
