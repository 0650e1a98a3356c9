using UnityEngine;

public class BgController : MonoBehaviour {



	public Texture[] bgTexture; 


	// Use this for initialization
	void Awake () {

		// SelectedMission is 1-based, so mission 1 uses the first texture; the array needs at
		// least as many entries as there are missions.
		gameObject.GetComponent<UITexture> ().mainTexture = bgTexture [GameController.Instance.SelectedMission-1];
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
