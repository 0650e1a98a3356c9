/*
 * Awake registers this controller with GameController, activates the selected level's
 * LevelMetaGamePlay, sets the time limit, aims the HeliController at the target and places the
 * first camera. Start chains timed steps: hide loading, start the timer, show a tutorial. Update
 * counts down to GameOver. incrementRescued raises progress to 100, stepping the level particles
 * and completing the level.
 */
using UnityEngine;
using System.Collections;

public class SceneController : MonoBehaviour {
	public float totalTime = 300;
	[HideInInspector]
	public float startTime;
	[HideInInspector]
	public float elapsedTime;
	[HideInInspector]
	public float remainingTime;
	
	bool isGameOver = false;
	bool isGameStarted = false;
	bool isGameCompleted = false;
	public float rescued = 0;
	public UILabel lbl;
	public GameObject cameraSwitcher;
	public GameObject firstCam;
	public UIController uiController;
	public LevelMetaGamePlay[] levelMetas;
	[HideInInspector]
	
	public LevelMetaGamePlay currentLevelsMeta;
	HeliController heliCont;

	void Awake()
	{
		Singleton<GameController>.Instance.sceneContoller = this;
		if(levelMetas.Length > 0)
		{
			// SelectedLevel counts from 1, so level 1 uses levelMetas[0]. With levelTime 5 the
			// limit is 60 * 5 = 300 seconds.
			currentLevelsMeta = levelMetas[Singleton<GameController>.Instance.SelectedLevel -1];

			currentLevelsMeta.gameObject.SetActive(true);
			totalTime = 60 * currentLevelsMeta.levelTime;
		}

		// This reads currentLevelsMeta, so levelMetas must not be empty and a HeliController must
		// exist.
		heliCont = FindObjectOfType<HeliController>();
		heliCont.target = currentLevelsMeta.target.gameObject;
		
		StartCoroutine(loadInitialScene());
		
	}

	void Start()
	{
		// Measured from Start, loading hides at 2 s, startGame runs at 5 s and showTut at 7 s.
		Invoke("waitForLoading",2);
		GoogleAnalyticsV3 analytics = FindObjectOfType<GoogleAnalyticsV3> ();
		if (analytics != null) {
			analytics.LogScreen("FrontlineCrimeWar_Game Play");
		}
	}



	IEnumerator loadInitialScene()
	{
		firstCam.transform.position = currentLevelsMeta.firstcamTransform.position;
		firstCam.transform.eulerAngles = currentLevelsMeta.firstcamTransform.eulerAngles;
		yield return new WaitForSeconds(0.1f);
	}

	void waitForLoading()
	{
		uiController.hideLoading();
		Invoke("startGame",3);
	}

	public void startGame()
	{
	
		startTime = Time.time;
		isGameStarted = true;
		cameraSwitcher.SendMessage("DoFade");
		InvokeRepeating("showTime",0,0.5f);
		uiController.showControls();
		Invoke("showTut",2.0f);
	}

	void showTut()
	{
		int tut1= PlayerPrefs.GetInt("tut1",0);
		int tut2= PlayerPrefs.GetInt("tut2",0);
		if(tut1==0)
		{
			uiController.ShowTutorial(1);
			// A time scale of 0 halts Time.time and scaled Invokes, so the countdown and showTime
			// stop while the tutorial shows.
			Time.timeScale = 0;
		}
		else
			if(tut2==0)
			{
				uiController.ShowTutorial(2);
				Time.timeScale = 0;
			}
			else
			{
				uiController.HideTut();
			}
	}



	public void incrementRescued()
	{
		if(isGameCompleted)
		{
			return;
		}

		// Each call adds 0.02, so 5000 calls reach 100. Past 50, 80 or 95, the matching Reduce
		// runs again on every later call, and Reduce(1) keeps running beyond 80.
		rescued += 0.02f;
		
		if(rescued >=50)
			currentLevelsMeta.Reduce(1);
		if(rescued >=80)
			currentLevelsMeta.Reduce(2);
		if(rescued >=95)
			currentLevelsMeta.Reduce(3);
		// Convert.ToInt16 rounds to the nearest whole number, so 49.7 shows as 50.
		uiController.setRescuedVal(System.Convert.ToInt16(rescued));
	
		if(rescued>=100)
		{
			isGameCompleted = true;
			uiController.ShowLevelCompleteUI();

			GoogleAnalyticsV3 analytics = FindObjectOfType<GoogleAnalyticsV3> ();
			if (analytics != null) 
			{
				analytics.LogEvent(	new EventHitBuilder().SetEventCategory("LevelStatus")
				                   .SetEventAction("Completed")
				                   .SetEventLabel(string.Empty)
				                   .SetEventValue(GameController.Instance.SelectedLevel));
			}
			
		}
		
		
	}

	public void showTime()
	{
		uiController.setTime(getTimeString(remainingTime));
	}

	public void hideGameOverControls()
	{
		uiController.HideGameOverControls();
	}
	public void GameOver()
	{
		// A crash that ends after the timer ran out or the level was completed changes nothing.
		if(isGameOver || isGameCompleted)
		{
			return;
		}
		CancelInvoke("showTime");
		isGameOver = true;
		uiController.ShowGameOverUI();

		GoogleAnalyticsV3 analytics = FindObjectOfType<GoogleAnalyticsV3> () ;
		if (analytics != null) 
		{
			analytics.LogEvent(	new EventHitBuilder().SetEventCategory("LevelStatus")
			                   .SetEventAction("Failed")
			                   .SetEventLabel(string.Empty)
			                   .SetEventValue(GameController.Instance.SelectedLevel));
		}
	
	}
	// Update is called once per frame
	void Update () {
	

		if(!isGameStarted)
		{
			return;
		}
		
		if(isGameOver || isGameCompleted)
		{
			return;
		} 
		if(isGameStarted)
		{
			// remainingTime is only refreshed here, and showTime prints it every 0.5 s. At zero
			// the label is forced to 0 before GameOver.
			elapsedTime = Time.time - startTime; //Time spend on each levels 
			
			remainingTime = totalTime - elapsedTime;
			
			if(remainingTime <=0)
			{
				uiController.setTime(getTimeString(0));
				GameOver();
			}
		}
		
		
	}
	
	/// <summary>
	/// Minutes get a leading 0 and seconds are padded: 125 gives "02:05". Under a minute, 45 gives
	/// " 00 : 45" and 7 gives " 00:07".
	/// </summary>
	string getTimeString(float t)
	{
		int seconds = Mathf.FloorToInt(t);
		
		string timeString = string.Empty;
		
		if(seconds/60 >0)
		{
			timeString = "0"+seconds/60 + ":"+seconds%60;
			if(seconds%60 < 10)
			{
				timeString = "0"+seconds/60 + ":0"+seconds%60;
			}
			
		}
		else
		{
			timeString = " 00 : "+ seconds;
			if(seconds < 10)
			{
				timeString = " 00:0"+ seconds;
			}
			
		}
		
		
		return timeString;
	}

}
