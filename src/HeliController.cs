/*
 * Each frame, sets the hose's emitters to match isFireOn, turns the arrow toward the target and,
 * while destroy is set, pushes the rigidbody.
 */
using UnityEngine;

public class HeliController : MonoBehaviour {
	public HoseController hose;

	public bool isFireOn;

	public GameObject target;
	public string side;

	public Transform arrow;

	public bool destroy;

	// Use this for initialization
	void Start () {
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isFireOn)
		{
			hose.emitOn();
		}
		else
		{
			hose.emitOff();
		}

		calculateDirectionAngle();

		if(destroy)
		{
			DestroyIt();
		}
	}

	void DestroyIt()
	{
		// This runs on every frame that destroy stays true, so the pushes keep adding up.
		GetComponent<Rigidbody>().AddForce(40,20,60);
	}

	void calculateDirectionAngle()
	{
		arrow.LookAt(target.transform.position);
	}

	
}
