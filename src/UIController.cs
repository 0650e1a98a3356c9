using UnityEngine;

public class UIController : MonoBehaviour {

	public GameObject loading;
	public GameObject controls;
	public GameObject[] tutorials;
	public UILabel rescuedLbl;
	public UILabel timeLbl;
	public GameObject levelCompleteUI;
	public GameObject gameOverUI;

	int shownTut;

	public void hideLoading()
	{
		loading.SetActive (false);
	}

	public void showControls()
	{
		controls.SetActive (true);
	}

	/// <summary>
	/// Tutorial numbers start at 1.
	/// </summary>
	public void ShowTutorial(int tut)
	{
		shownTut = tut;
		tutorials [tut - 1].SetActive (true);
	}

	/// <summary>
	/// The tutorial's close button: the one that was showing is stored as seen ("tut1" or "tut2")
	/// and the game runs again.
	/// </summary>
	public void HideTut()
	{
		for (int i = 0; i < tutorials.Length; i++) {
			tutorials [i].SetActive (false);
		}
		if (shownTut > 0) {
			PlayerPrefs.SetInt ("tut" + shownTut, 1);
			shownTut = 0;
		}
		Time.timeScale = 1;
	}

	public void setRescuedVal(int val)
	{
		rescuedLbl.text = val.ToString ();
	}

	public void setTime(string time)
	{
		timeLbl.text = time;
	}

	public void ShowLevelCompleteUI()
	{
		levelCompleteUI.SetActive (true);
		controls.SetActive (false);
	}

	public void ShowGameOverUI()
	{
		gameOverUI.SetActive (true);
		controls.SetActive (false);
	}

	public void HideGameOverControls()
	{
		controls.SetActive (false);
	}
}
