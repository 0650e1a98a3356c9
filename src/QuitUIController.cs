/*
 * Quit dialog: Yes quits the application, No destroys the dialog and unloads unused assets, and
 * three buttons open store pages.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	
	public AudioClip clickClip;
	// Use this for initialization
	
	void Start () {
	}


	public void YesPressed()
	{
		
	
		Application.Quit();
	}
	
	public void NoPressed()
	{
		Destroy(this.gameObject);
       Resources.UnloadUnusedAssets();
	}
	
	public void Game1Pressed()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
	}
	
	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
	}
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
	}
	
	
}
