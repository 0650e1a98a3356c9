/*
 * Plays the attached AudioSource once at start when sound is enabled.
 */
using UnityEngine;

public class AudioOnOff : MonoBehaviour {

	
	void Start () {

		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().Play ();
		}


	}
	
}
