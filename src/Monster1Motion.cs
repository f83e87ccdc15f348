/*
 * Moves an enemy toward the object tagged Player each frame and bounces it off ground colliders.
 * FollowMovement eases it part of the way toward a point moveSpeed units along the direction to
 * the player. Each collision callback pushes the Rigidbody2D along the touched surface. Leaving a
 * collision zeroes the velocity.
 */
using UnityEngine;

public class Monster1Motion :MonoBehaviour {

	public float moveSpeed;
	
	private Transform Target;
	private float BoundForce=30f;
	private Vector3 moveDirection;
	private Vector3 BoundVector;
	private Animator anim;
	
	void Awake () 
	{
		// Target is found only while the player is alive; FollowMovement checks the same flag
		// before it uses Target.
		if (PlayerControl.Alive)
		Target = GameObject.FindGameObjectWithTag ("Player").transform;

		anim=GetComponent<Animator>();
	}
	
	void Start () 
	{
		
		
	}

	void Update () 
	{
		FollowMovement ();
		Animationsvalues ();
	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}



	void OnCollisionEnter2D(Collision2D col)
	{
		
		// Only exactly axis-aligned contact normals match; any other normal reuses the previous
		// BoundVector. A normal of (1,0) gives (0,8), which times BoundForce 30 is an upward force
		// of 240.
		if (col.gameObject.tag=="ground")
		{
			//Arriba-Abajo 
			if (col.contacts[0].normal.x==1f)
			{
				BoundVector=new Vector3(0,1f,0)*8;
			}
			if (col.contacts[0].normal.x==-1f)
			{
				BoundVector=new Vector3(0,-1f,0)*8;
			}
			
			//Izquierda-Derecha
			if (col.contacts[0].normal.y==-1f)
			{
				BoundVector=new Vector3(1f,0f,0)*8;
			}
			if (col.contacts[0].normal.y==1f)
			{
				BoundVector=new Vector3(-1f,0f,0)*8;
			}
			
			//Efecto rebote
			GetComponent<Rigidbody2D>().AddForce(BoundVector*BoundForce);
		}
	}
	
	/// <summary>
	/// Adds the same push on every physics step the contact lasts, so the force keeps accumulating
	/// until the bodies separate.
	/// </summary>
	void OnCollisionStay2D(Collision2D col)
	{
		
		if (col.gameObject.tag=="ground")
		{
			//Arriba-Abajo 
			if (col.contacts[0].normal.x==1f)
			{
				BoundVector=new Vector3(0,1f,0)*8;
			}
			if (col.contacts[0].normal.x==-1f)
			{
				BoundVector=new Vector3(0,-1f,0)*8;
			}
			
			//Izquierda-Derecha
			if (col.contacts[0].normal.y==-1f)
			{
				BoundVector=new Vector3(1f,0f,0)*8;
			}
			if (col.contacts[0].normal.y==1f)
			{
				BoundVector=new Vector3(-1f,0f,0)*8;
			}
			
			//Efecto rebote
			GetComponent<Rigidbody2D>().AddForce(BoundVector*BoundForce);
		}
	}
	
	void FollowMovement()
	{
		//Obtengo la posición del objeto
		Vector3 cur_pos= transform.position;
		
		if (PlayerControl.Alive)
		{
			//Obtengo la dirección de movimiento 
			moveDirection = Target.transform.position - cur_pos;
			// Zeroing z keeps the chase in the 2D plane and keeps the normalised direction planar.
			moveDirection.z = 0f;
			//Normalizo el valor para que no tenga información sobre la distancia
			moveDirection.Normalize ();
			
			//Calculo la posición a la que se quiere llegar
			Vector3 target_pos = moveDirection * moveSpeed + cur_pos;
			// Lerp with t = deltaTime moves deltaTime times moveSpeed per frame; at 60 fps with
			// moveSpeed 3 that is 0.05 units per frame, or 3 per second.
			transform.position = Vector3.Lerp (cur_pos, target_pos,Time.deltaTime);
		}
	}

	void Animationsvalues()
	{
		float randomanim; 

		// The int overload returns 0 to 99, so Idle2 is set on about 30% of frames.
		randomanim=Random.Range(0,100); 
		
		if (randomanim<30)
		{
			anim.SetBool("Idle2",true);
		}
		else  anim.SetBool("Idle2",false);
		
	}
}
