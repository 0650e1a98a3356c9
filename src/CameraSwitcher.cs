using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

	public GameObject firstCam;
	public GameObject secondCam;

	/// <summary>
	/// SceneController sends this when the game starts: the intro camera hands over to the play camera.
	/// </summary>
	void DoFade ()
	{
		firstCam.SetActive (false);
		secondCam.SetActive (true);
	}
}
