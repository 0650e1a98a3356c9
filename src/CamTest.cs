using UnityEngine;

public class CamTest : MonoBehaviour {

	public float val;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The aspect ratio is forced every frame from the inspector value.
		GetComponent<Camera> ().aspect= val;
	}
}
