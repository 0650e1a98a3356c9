/*
 * Backs one level button: it shows or hides its lock sprite, and on click it passes levelNo to the
 * LevelUIController found in Awake.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {
	private LevelUIController levelUIController;
	public UISprite lockImage;
	public int levelNo = 1;
	// Use this for initialization
	void Awake () {
		levelUIController = FindObjectOfType <LevelUIController> ();
	}
	void Start () {
	
	}
	public void hideLock()
	{
		lockImage.enabled = false;
	}

	public void showLock()
	{
		lockImage.enabled = true;
	}

	public void ItemClick()
	{
		levelUIController.LevelClicked(levelNo);
	}
}
