/*
 * Moves the player from a dynamic d-pad's X value and turns the static jump and stopjump flags,
 * which Keyboard sets, into forces on the Rigidbody2D. Update refreshes grounded with linecasts to
 * two child points, publishes the position and shows the d-pad textures only while touched.
 * FixedUpdate handles turning, jumping and horizontal movement. Entering a Pickup trigger calls
 * its DreamPickup; hitting an Enemy kills the player, costs a life and saves the new count.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public float moveForce = 365f;			
	public float maxSpeed = 1f;				
	public AudioClip[] jumpClips;			
	public AudioClip[] taunts;				
	public float tauntProbability = 50f;	
	public float tauntDelay = 1f;
	public DynamicDpad dynamicDpad;
	public GUITexture dpadGui; 
	public GUITexture dpadKnobGui;  
	
	/// <summary>
	/// A request survives only while grounded, because Update clears it in the air; FixedUpdate
	/// consumes it once.
	/// </summary>
	[HideInInspector] public static bool jump;
	/// <summary>
	/// Set by a mid-air press and cleared on landing; FixedUpdate uses it for a single cut or lift.
	/// </summary>
	[HideInInspector] public static bool stopjump;
	[HideInInspector] public bool facingRight = true;			
	public static bool grounded;
	/// <summary>
	/// Monster scripts check this before chasing.
	/// </summary>
	public static bool Alive;
	public static float PlayerX;
	public static float PlayerY;
	
	private int tauntIndex;					
	private Transform groundCheckR;
	private Transform groundCheckL;
	private Animator anim;
	private BoxCollider2D Col2D;
	private SpriteRenderer Sprite;
	private Vector3 movement;
	private float h=0;
	/// <summary>
	/// These four movement values are fixed here rather than exposed in the Inspector.
	/// </summary>
	private float moveSpeed=10f;
	private float jumpForce=1500f;
	private float stopForce=-450f;
	private float flyForce=200f;

	void Awake ()
	{
		jump=false;
		grounded=false;
		stopjump=false;
		Alive=true;

		groundCheckR = transform.Find("groundCheckR");
		groundCheckL = transform.Find("groundCheckL");
		anim = GetComponent<Animator>();
		Col2D=GetComponent<BoxCollider2D>();
		Sprite=GetComponent<SpriteRenderer>();

		if (dpadGui != null)
		dpadGui.gameObject.SetActive(false);
		
			if (dpadKnobGui != null)
			dpadKnobGui.gameObject.SetActive(false);
	
	}

	void Update () {
		PlayerX=transform.position.x;
		PlayerY=transform.position.y;

		// Either foot's linecast hitting the Ground layer counts as grounded.
		grounded = Physics2D.Linecast(transform.position, groundCheckR.position, 1 << LayerMask.NameToLayer("Ground")) || Physics2D.Linecast(transform.position, groundCheckL.position, 1 << LayerMask.NameToLayer("Ground"));

		// Landing drops a pending stopjump and leaving the ground drops a pending jump, so each
		// flag acts only in its own state.
		if (grounded)
		stopjump=false;
		else jump=false;

		Animationsvalues ();

		//--------------------------------var control--------------------------------
			if (dynamicDpad != null) 
			{
				var hasTouch = dynamicDpad.HasTouch;
				
				if (dpadGui != null) 
				{
					// SetActive is called only on a change, not every frame.
					if (dpadGui.gameObject.activeInHierarchy != hasTouch)
					dpadGui.gameObject.SetActive(hasTouch);
					
					if (hasTouch)
					dynamicDpad.PositionGUITexture(dpadGui);
				}
				
				if (dpadKnobGui != null) 
				{
					if (dpadKnobGui.gameObject.activeInHierarchy != hasTouch)
					dpadKnobGui.gameObject.SetActive(hasTouch);
					
					if (hasTouch)
					dynamicDpad.PositionKnobGUITexture(dpadKnobGui);
				}
			}

			//---------------------------------------------------------------------------
	}

	void FixedUpdate ()
	{
		// Without a dynamicDpad, h keeps its last value, starting at 0.
		if (dynamicDpad != null)
		h = dynamicDpad.X;

		// An h of 0 keeps the current facing.
		if (h > 0 && !facingRight)
			Flip();
		else if (h < 0 && facingRight)
			Flip();
		
		if (jump)
		{
			SoundMusic.booljump=true;

			anim.SetBool("Jump", true);
			// AddForce in the default Force mode acts for one step; with mass 1 and a 0.02 s step
			// it adds 30 units/s upward.
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpForce);
			jump=false;
		}

		// A rising body is braked by stopForce -450 and a falling one lifted by flyForce 200. The
		// first branch clears the flag, so only one applies per step, and at exactly zero vertical
		// velocity the flag waits.
		if (stopjump)
		{
			if (GetComponent<Rigidbody2D>().velocity.y>0)
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * stopForce);
				stopjump=false;
			}
		}

		if (stopjump)
		{
			if (GetComponent<Rigidbody2D>().velocity.y<0)				
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * flyForce);
				stopjump=false;
			}
		}

		UpdateMovement ();
	}

	void UpdateMovement()
	{
		//hacer que se mueva
		movement = new Vector3(h,0,0); 
		// Moves the transform directly, not through forces; inside FixedUpdate deltaTime is the
		// fixed step, so h 1 at 0.02 s gives 0.2 units per step, or 10 per second.
		movement *= Time.deltaTime * moveSpeed;
		transform.position += movement;

	}	

	void Flip ()
	{	
		facingRight = !facingRight;
		
		Vector3 theScale = transform.localScale;
		// Negating x scale mirrors the sprite and its children, including the two ground-check
		// points.
		theScale.x *= -1;
		transform.localScale = theScale;

	}

	void Animationsvalues()
	{
		float randomanim; 

		anim.SetFloat("Speed", Mathf.Abs(h));
		anim.SetFloat("Gravity",GetComponent<Rigidbody2D>().velocity.y);
		anim.SetBool("Grounded",grounded);
		
		// Jump is cleared once vertical velocity drops below 0.1, near the apex or after landing.
		if (GetComponent<Rigidbody2D>().velocity.y<0.1f)
		anim.SetBool("Jump", false);

		// The int overload gives 0 to 99, so Idle2 is on for about 20% of frames.
		randomanim=Random.Range(0,100); 

		if (randomanim<20)
		{
			anim.SetBool("Idle2",true);
		}
		else  anim.SetBool("Idle2",false);

	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		
		// Needs both the Pickup tag and a DreamPickup component.
		if(other.tag == "Pickup" && other.GetComponent<DreamPickup>())
		other.GetComponent<DreamPickup>().PickMeUp();
		
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// On death the collider becomes a trigger, ending solid contacts, the sprite moves to the
		// UI sorting layer, and this script disables itself so FixedUpdate and Update stop. The
		// reduced life count is saved for the next scene.
		if (col.gameObject.tag=="Enemy")
		{			
			SoundMusic.boolOuch=true;
			Col2D.isTrigger=true;
			Sprite.sortingLayerName="UI";
			GetComponent<PlayerControl>().enabled=false;
			anim.SetTrigger("Die");
			Lives.KidLives--;
			Alive=false;
			PlayerPrefs.SetInt("KidLives", Lives.KidLives);

		}
	}


}
