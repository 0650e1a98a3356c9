/*
 * Drives one spawned enemy. Each frame it moves toward its target until it is within 0.3 units,
 * then switches to its attack pose and starts a repeating attack. Each attack flashes a muzzle,
 * plays a clip and sends PlayerHealth to the Player-tagged object. Player shots arrive through
 * Update_EnemyHealth, which lowers health and mirrors it on a slider. At zero the enemy is
 * destroyed and the shared live count drops, and the game-clear popup opens when that count
 * reaches zero.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{

	/// <summary>
	/// EnemyController sets target, enemyType and isLeft right after spawning; Update dereferences
	/// target, so it must be set before the first frame.
	/// </summary>
	[HideInInspector]
	public Transform target;
	[HideInInspector]
	public int enemyType;
	[HideInInspector]
	public bool isLeft;


	public GameObject player;
	public GameObject muzzle;


	/// <summary>
	/// Units per second; a tank (type 2) ends up at a third, about 0.167.
	/// </summary>
	float speed = 0.5f;

	bool isEnemyMove = true;

	UISpriteAnimation animation;

	/// <summary>
	/// Health on a 0-100 scale; the slider shows EnemyHealth/100.
	/// </summary>
	public float EnemyHealth = 100;

	public GameObject bloodImg; 


	public GameObject paracuteGB;
	public GameObject helicopterlParrGB;
	public AudioClip EnemyDieSound;
	public AudioClip PlayerDieSound;

	public UITexture bloodImgTexture;
	public UISlider EnemyHealthSlider;

	public int healthReduceRate;

	// Use this for initialization
	void Start ()
	{
		animation = gameObject.GetComponent<UISpriteAnimation> ();		
		player=GameObject.FindGameObjectWithTag("Player");

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isEnemyMove) {
			MoveTowards ();
			DistanceCheck ();
		}

	}


	public void SetEnemyTypeAndBehaveiourAccordingly(int tempType)
	{
		enemyType = tempType;
		if (enemyType == 0) {
				
		}else if (enemyType == 1) {
			
		}else if (enemyType==2) {
			speed = speed / 3;
		}
		else if (enemyType==3) {
		}
	}




	void MoveTowards ()
	{
		// The step scales with frame time, and MoveTowards never passes target.position.
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		print ("target: " + target);

	}


	void DistanceCheck ()
	{
		if (!isEnemyMove)
			return;
		
		float distance = Vector3.Distance (target.position, transform.position);
		// Arrival is final: below 0.3 units movement stops and isEnemyMove is never set back to
		// true.
		if (distance < 0.3) {
			isEnemyMove = false;
			if (enemyType == 0) {
				// Soldiers and paratroopers hold the first shoot frame until Enemy_Attack
				// re-enables the animation.
				animation.namePrefix = "Shoot0000";
				animation.enabled = false;
				animation.loop = false;
			} else if (enemyType == 1) {
		
				animation.namePrefix = "Shoot0000";
				animation.enabled = false;
				animation.loop = false;
			} else if (enemyType == 2) {

				if (isLeft) {
					// Tanks show a fixed shooting frame picked by isLeft.
					gameObject.GetComponent<UISprite> ().spriteName = "tankshooting_left_15";
				} else if (!isLeft) {
					
					gameObject.GetComponent<UISprite> ().spriteName = "tankshooting_right_15";
				}


			} else if (enemyType == 3) {

			}
			// Integer Random.Range(1,5) gives 1-4, fixed once per enemy as the attack period in
			// seconds; the first attack fires at once.
			InvokeRepeating ("Enemy_Attack", 0, Random.Range (1, 5));

		}
	}


	/// <summary>
	/// Attacks once: types 0 and 1 replay the shoot animation, type 1 also drops its parachute, and
	/// type 3 sets its blade animation. It then shows the muzzle for 0.1 s, plays a clip and
	/// applies damage through BloodShow.
	/// </summary>
	void Enemy_Attack ()
	{

		if (enemyType == 0) {
			print ("EnemyAttach Shoot");
			animation.ResetToBeginning();
			animation.namePrefix = "Shoot";
			animation.enabled = true;
			animation.Play ();
		}
		if (enemyType == 1) {
			Debug.Log("paracuteGB : "+paracuteGB);
			// After the Destroy below takes effect this reference compares equal to null, so the
			// parachute drops only on the first attack.
			if (paracuteGB != null) {
				UISpriteAnimation tempAnim = paracuteGB.gameObject.GetComponent<UISpriteAnimation> ();

				tempAnim.namePrefix = "FallingDownn_";
				Destroy (tempAnim,0.19f);
				Destroy (paracuteGB ,0.2f);
			}
			print ("EnemyAttach Shoot");
			animation.ResetToBeginning();
			animation.namePrefix = "Shoot";
			animation.enabled = true;
			animation.Play ();
		}
		if (enemyType == 3) {


			if (helicopterlParrGB != null) {
				// The idle sprite name set by EnemyController shows which side the helicopter came
				// from.
				if (gameObject.GetComponent<UISprite> ().spriteName == "halliidle_left_01") {
					UISpriteAnimation tempAnim = helicopterlParrGB.gameObject.GetComponent<UISpriteAnimation> ();
					tempAnim.namePrefix = "blades_right_";
				} else if (gameObject.GetComponent<UISprite> ().spriteName == "halliidle_right_01") {
					UISpriteAnimation tempAnim = helicopterlParrGB.gameObject.GetComponent<UISpriteAnimation> ();
					tempAnim.namePrefix = "blades_left_";
				}
			}
		}


		// Types outside 0-3 keep the muzzle's existing scale.
		if (enemyType == 0 || enemyType == 1)
			muzzle.transform.localScale = new Vector3 (0.1871776f, 0.1871776f, 0.1871776f);
		else if (enemyType == 2 || enemyType == 3)
			muzzle.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);

		muzzle.gameObject.SetActive (true);
		if (Constants.isSoundOn ()) {
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (PlayerDieSound);
		}
		Invoke ("DisableMuzzle", 0.1f);
		BloodShow ();
		 

	}







	#region Muzzle Functions
	void DisableMuzzle ()
	{
		muzzle.gameObject.SetActive (false);
	}




	void BloodShow ()
	{	
		Debug.Log ("in blood show");
		Debug.Log ("HA HA HA bach k kdhr jaogy");
		HealthUpdate ();

	}

	void BloodHide ()
	{
		bloodImgTexture.enabled = false;
	}

	#endregion
	void HealthUpdate ()
	{
		Debug.Log ("in player health update func");

		// Looks up the Player-tagged object again if the lookup in Start found none or that object
		// is gone.
		if (player == null) {
	
			player=GameObject.FindGameObjectWithTag("Player");
		
		}

		// SendMessage calls PlayerHealth on every component of the player that has it; with no
		// receiver Unity logs an error by default.
		player.SendMessage ("PlayerHealth");
	}


	public void Update_EnemyHealth(GameObject enemyObj) {
		// Example: with healthReduceRate 35, hits leave 65, 30 and then -5, so the third hit
		// kills.
		EnemyHealth	 = EnemyHealth - healthReduceRate;
		EnemyHealthSlider.value = EnemyHealth/100;
		HealthCheck (enemyObj);

	}

	void HealthCheck(GameObject enemyObj){
		// Death is tested on the slider value set just above, so EnemyHealthSlider must be
		// assigned.
		if(EnemyHealthSlider.value <= 0){
			//Play enemy Die Sound
			if (Constants.isSoundOn ()) {
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (EnemyDieSound);
			}

			Destroy (enemyObj);
			UpdateTotalEnemyLive ();
		}
	}

	void UpdateTotalEnemyLive(){
		
		// The count never drops below zero; any death that leaves it at zero, or finds it already
		// there, calls GameClear.
		if (EnemyController.TotalEnemyLive != 0) {
			EnemyController.TotalEnemyLive--;		
		}
		if (EnemyController.TotalEnemyLive == 0) {

			GameObject.Find ("UI Root").GetComponent<GamePopUp> ().GameClear ();

		}

	}


}
