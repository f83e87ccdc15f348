using UnityEngine;

public class Monster2Motion :MonoBehaviour {

	public float moveSpeed;
	
	private Transform Target;
	private Vector3 moveDirection;

	
	void Awake () 	
	{
		
		// Requires a "Player" tagged object at wake, otherwise this throws.
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void Start () 
	{
		
		
	}
	
	void Update () 
	{

		//Obtengo la posición del objeto
		Vector3 cur_pos= transform.position;

		if (PlayerControl.Alive)
		{
			//Obtengo la dirección de movimiento 
			moveDirection = Target.transform.position - cur_pos;
			moveDirection.z = 0f;
			//Normalizo el valor para que no tenga información sobre la distancia
			moveDirection.Normalize ();
			
			//Calculo la posición a la que se quiere llegar
			Vector3 target_pos = moveDirection * moveSpeed + cur_pos;
			// Step is about moveSpeed*deltaTime; the player's distance does not affect the speed.
			transform.position = Vector3.Lerp (cur_pos, target_pos,Time.deltaTime);
		}

		}
}
