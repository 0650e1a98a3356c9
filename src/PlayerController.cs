using UnityEngine;
using UnityEngine.UI; // import the standard UI library


public class PlayerController : MonoBehaviour {

	public GameObject ref_gamepopup;
	public GameObject playerHalthLbl;
	public Image damageImg;
	bool isPlayerDamaged;

	int TotalHealth;
	public static int PlayerTotalHealth;

	public float flashSpeed = 5f;
	public Color flashColor = new Color(0f, 0f, 0f, 0.1f);
	public int attachDemage = 2;
	// Use this for initialization
	void Start () {

		// Health resets to 100 for each scene load.
		TotalHealth = 100;
		PlayerTotalHealth = TotalHealth;

	}
	
	// Update is called once per frame
	void Update () {
		
		if (isPlayerDamaged)
		{
			damageImg.color = flashColor;
		}
		else
		{
			// The red overlay fades toward clear each frame unless a hit set the flag during the
			// last frame.
			damageImg.color = Color.Lerp (damageImg.color, Color.clear, flashSpeed * Time.deltaTime);
		}
		
		isPlayerDamaged = false;
	}


	public void PlayerHealth(){
		// The int Range excludes 10, so each hit takes 5 to 9 health, replacing the inspector
		// value.
		attachDemage=Random.Range (5,10);
		TotalHealth = TotalHealth - attachDemage;


		isPlayerDamaged=true;
		// Only the hit that takes health to zero ends the game; the label then shows 0.
		if (TotalHealth <= 0) {
			if (PlayerTotalHealth > 0) {
				ref_gamepopup.GetComponent<GamePopUp> ().GameOver ();
			}
			TotalHealth = 0;
			PlayerTotalHealth = TotalHealth;
			playerHalthLbl.GetComponent<UILabel> ().text = TotalHealth.ToString ();
		} else {
			playerHalthLbl.GetComponent<UILabel> ().text = TotalHealth.ToString ();
			PlayerTotalHealth = TotalHealth;

		}

	}
}
