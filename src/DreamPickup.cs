/*
 * Collects a pickup: PickMeUp hides it, untags it, reports its name to the parent's Level and
 * raises the pickup sound flag.
 */
using UnityEngine;

public class DreamPickup : MonoBehaviour
{

    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }


    void Start ()
    {
	
	}
	

	void Update ()
    {
	
	}

    public void PickMeUp()
    {
        transform.GetComponent<Light>().enabled = false;
        anim.SetBool("OFF", true);
        GetComponent<Renderer>().enabled = false;
        tag = "Untagged";
			transform.parent.gameObject.GetComponent<Level> ().ScorePickup (this.name);
			SoundMusic.boolpickup = true;
        // Removes only this component; the hidden GameObject stays.
        Destroy(this);
    }


}
