using UnityEngine;

public class PlatformUpDownMotion : MonoBehaviour {
	
	private float MaxY;
	private float MinY;
	
	public float moveSpeed;
	public float MarginYUp;
	public float MarginYDown;
	private Vector3 movement;
	
	private float CurrentY;
	
	private float MoveY;

	void Start () 
	{
		
		// Turning happens 1 unit inside each bound, so margins below 1 make the platform flip
		// every step.
		MaxY=transform.position.y+MarginYUp;
		MinY=transform.position.y-MarginYDown;
		CurrentY=transform.position.y;

		// The platform starts moving down.
		MoveY=-1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void FixedUpdate()
	{
		//posicion actual de la plataforma
		CurrentY=transform.position.y;

		//si esta cerca del limite inferior ir arriba
		if (CurrentY<=MinY+1)
		MoveY=1;

		//si esta cerca del limite superior ir abajo
		if (CurrentY>=MaxY-1)
		MoveY=-1;

		//mueve la plataforma en la dirección asignada
		UpdateMovement ();
	}
	
	void UpdateMovement()
	{

		movement = new Vector3(0,MoveY,0);
		movement *= Time.deltaTime * moveSpeed;
		transform.position += movement;
		
	}
}
