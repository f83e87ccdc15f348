/*
 * Turns taps or clicks inside a screen-corner rectangle into jump requests on PlayerControl: jump
 * when grounded, stopjump when airborne. Awake scales and places that rectangle before any input
 * is read. For touches, a dpad marker is moved under the finger and shown until a touch ends.
 * LateUpdate can outline the rectangle with debug lines.
 */
using UnityEngine;

public class GuiButtons : MonoBehaviour {

    public GUITexture dpadButton;

    public Camera guiCamera;
    private Rect jrect;
    public Rect inputScreenjumprect = new Rect(0f, 0f, 300f, 300f);

    public float baseScreenHeight = 800f;

    public bool displayDebug = true;
    public Color displayDebugColour = Color.white;
	public Color displayDebugColourh = Color.white;

	void Awake()
	{
		dpadButton.gameObject.SetActive(false);

		PositionControls();
	}

	void Start()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void Update()
    {
		if (Input.touches.Length > 0)
		{
			foreach (Touch t in Input.touches)
			{
				// Only a touch just beginning inside the rectangle counts, so a held finger does
				// not repeat the request.
				if (jrect.Contains(t.position) && PlayerControl.grounded && t.phase == TouchPhase.Began)
                {
                        PlayerControl.jump = true;
                        PositionGUITexture(dpadButton, t);
                        dpadButton.gameObject.SetActive(true);
				}
				else if (t.phase == TouchPhase.Ended)
				{
					dpadButton.gameObject.SetActive(false);
				}



                if (jrect.Contains(t.position) && !PlayerControl.grounded && t.phase == TouchPhase.Began)
                {
                        PlayerControl.stopjump = true;
                        PositionGUITexture(dpadButton, t);
                        dpadButton.gameObject.SetActive(true);
                }
                else if (t.phase == TouchPhase.Ended)
                {
                    dpadButton.gameObject.SetActive(false);
                }

            }

		}

		// Clicks follow the same rules as touches, tested against the same screen-pixel rectangle.
		if (Input.GetMouseButtonDown(0) && jrect.Contains(Input.mousePosition)&&PlayerControl.grounded)
		{
			PlayerControl.jump = true;
		}


		if (Input.GetMouseButtonDown(0) && jrect.Contains(Input.mousePosition)&&!PlayerControl.grounded)
		{
			PlayerControl.stopjump = true;
		}
	}




	void LateUpdate()
	{
		// Displays appropriate debug visualisations if appropriate
		if (displayDebug)
		{
			DisplayDebug();
		}
    }

	void PositionControls()
	{
		// Scales design pixels by screen height against baseScreenHeight: at 1600 pixels high the
		// ratio is 2 and a 300 side becomes 600; at 400 high it would be 150, but
		// minInputRectScaled lifts it to 300.
		float adjustratio = Screen.height / baseScreenHeight;

		jrect.x = inputScreenjumprect.x * adjustratio;
		jrect.y = inputScreenjumprect.y * adjustratio;
		jrect.width = Mathf.Max(inputScreenjumprect.width * adjustratio, minInputRectScaled);
		jrect.height = Mathf.Max(inputScreenjumprect.height * adjustratio, minInputRectScaled);


		// Treats the scaled x as a margin from the right edge: on a 1920-wide screen with x 0 and
		// width 600, jrect.x becomes 1320.
		jrect.x = Screen.width - jrect.x - jrect.width;
	}

	void DisplayDebug()
	{
		Vector3[] inputRectVec = new Vector3[10];

		int index;

		// Just past the near clip plane, so the outline lies inside the camera's view volume.
		float camDist = guiCamera.nearClipPlane + 0.0001f;

		index = 0;

		inputRectVec[index++] = guiCamera.ScreenToWorldPoint(new Vector3(jrect.x, jrect.y, camDist));
		inputRectVec[index++] = guiCamera.ScreenToWorldPoint(new Vector3(jrect.x + jrect.width, jrect.y, camDist));
		inputRectVec[index++] = guiCamera.ScreenToWorldPoint(new Vector3(jrect.x + jrect.width, jrect.y + jrect.height, camDist));
		inputRectVec[index++] = guiCamera.ScreenToWorldPoint(new Vector3(jrect.x, jrect.y + jrect.height, camDist));

		Debug.DrawLine(inputRectVec[0], inputRectVec[1], displayDebugColour);
		Debug.DrawLine(inputRectVec[1], inputRectVec[2], displayDebugColour);
		Debug.DrawLine(inputRectVec[2], inputRectVec[3], displayDebugColour);
		Debug.DrawLine(inputRectVec[3], inputRectVec[0], displayDebugColour);

	}

	public void PositionGUITexture(GUITexture dpadButton, Touch t)
	{
        if (guiCamera == null || dpadButton == null)
        {
            return;
        }

        // Viewport coordinates run from 0 to 1, the space GUITexture positions use; the marker
        // keeps its own z.
        Vector3 pos = guiCamera.ScreenToViewportPoint(new Vector3(t.position.x, t.position.y, guiCamera.nearClipPlane + 0.0001f));
        dpadButton.transform.position = new Vector3(pos.x, pos.y, dpadButton.transform.position.z);
    }


	void OnGUI()
	{
	}

					
	const float minInputRectScaled = 300f; //Minimum size for the rectangle as it appears onscreen
}
