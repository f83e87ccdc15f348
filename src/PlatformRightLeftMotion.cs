using UnityEngine;

public class PlatformRightLeftMotion : MonoBehaviour {
	
	private float MaxX;
	private float MinX;
	
	public float moveSpeed;
	public float MarginXRight;
	public float MarginXLeft;
	private Vector3 movement;
	
	private float CurrentX;
	
	private float MoveX;
	
	void Start () 
	{
		
		// Turning happens 1 unit inside each bound, so margins below 1 make the platform flip
		// every step.
		MaxX=transform.position.x+MarginXRight;
		MinX=transform.position.x-MarginXLeft;
		CurrentX=transform.position.x;
		
		// The platform starts moving left.
		MoveX=-1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void FixedUpdate()
	{
		//posicion actual de la plataforma
		CurrentX=transform.position.x;
		
		//si esta cerca del limite izquierdo ir a la derecha
		if (CurrentX<=MinX+1)
		MoveX=1;
		
		//si esta cerca del limite derecho ir a la izquierda
		if (CurrentX>=MaxX-1)
		MoveX=-1;
		
		//mueve la plataforma en la dirección asignada
		UpdateMovement ();
	}
	
	void UpdateMovement()
	{

		movement = new Vector3(MoveX,0,0);
		movement *= Time.deltaTime * moveSpeed;
		transform.position += movement;
		
	}
}
