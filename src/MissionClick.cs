/*
 * Awake finds the MissionSelectionUIController, which later hides or shows the lock texture and
 * enables the BoxCollider. A click sends missionNo to MissionClicked.
 */
using UnityEngine;

public class MissionClick : MonoBehaviour {
	private MissionSelectionUIController missionUIController;
	public UITexture lockImage;
	public int missionNo = 1;
	// Use this for initialization
	void Awake () {
		missionUIController = FindObjectOfType <MissionSelectionUIController> ();

	}
	void Start () {

	}
	public void hideLock()
	{
		lockImage.enabled = false;
	}
	public void showCollider()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	public void showLock()
	{
		lockImage.enabled = true;
	}

	public void ItemClick()
	{
		missionUIController.MissionClicked(missionNo);
	}
}
