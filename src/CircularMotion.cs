/*
 * Orbits this object around its parent and, on a repeating timer, halts it to attack and spawn a
 * SmallMatriuska at its spot. Spawn sets the MatriuskaYesNo flag, which stops the orbit in Update
 * until SetMatriuskaYesNo(false) is called, and AttackAndSpawn times the animation, sound flag and
 * spawn.
 */
using UnityEngine;
using System.Collections;

public class CircularMotion : MonoBehaviour
{

    public float speed;

    public GameObject SmallMatriuska;

    float PosX;
    float PosY;

    public float spawnTime = 5f;
    public float spawnDelay = 3f;

    float TimeCounter;

    private Animator anim;

    bool MatriuskaYesNo;


	void Awake()
		{
		MatriuskaYesNo = false;
		anim = GetComponent<Animator>();
		}

    void Start()
    {
        InvokeRepeating("Spawn", spawnDelay, spawnTime);
    }


	void Update ()
    {


        if (GetMatriuskaYesNo() == false)
        {

            TimeCounter += Time.deltaTime;
            // Radius is one unit and the angle is TimeCounter times speed in radians; TimeCounter
            // only advances while orbiting, so motion resumes where it stopped.
            PosX = Mathf.Cos(TimeCounter * speed);
            PosY = Mathf.Sin(TimeCounter * speed);
            transform.position = new Vector3(PosX + transform.parent.position.x, PosY + transform.parent.position.y);
        }



	}
    void Spawn()
    {
        MatriuskaYesNo = true;
        anim.SetBool("Attack", true);
        StartCoroutine(AttackAndSpawn());
    }

    public bool GetMatriuskaYesNo()
    {
        return MatriuskaYesNo;
    }

    public void  SetMatriuskaYesNo(bool value)
    {
        MatriuskaYesNo = value;
    }

    IEnumerator AttackAndSpawn()
    {
        yield return new WaitForSeconds(0.7f);
        SoundMusic.boolmatriuska = true;
        Instantiate(SmallMatriuska, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        anim.SetBool("Attack", false);
    }



}
