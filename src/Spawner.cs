/*
 * Starting after spawnDelay and repeating every spawnTime seconds, sets the Animator's Open flag
 * and waits 0.8 s. It then creates a random prefab from enemies just left of this object and
 * clears Open 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

	public float spawnTime;
	public float spawnDelay;
	public GameObject[] enemies;
	Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	void Start () {
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
	}

	// Update is called once per frame
	void Update () {

	}

	void Spawn(){

		anim.SetBool ("Open", true);
		StartCoroutine( OpenAndSpawn() );
	}

	IEnumerator OpenAndSpawn()
	{
		yield return new WaitForSeconds(0.8f);
		int enemyIndex = Random.Range(0, enemies.Length);
		Instantiate (enemies[enemyIndex], new Vector2(transform.position.x-0.8f, transform.position.y), Quaternion.identity);
		yield return new WaitForSeconds(0.3f);
		anim.SetBool ("Open", false);
	}
}
