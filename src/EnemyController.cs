/*
 * Spawns one enemy per timer tick until the level's count is reached. Awake gathers spawn and
 * attack anchor objects by tag. Start copies the static TotalEnemyLive, which LevelController
 * sets, into TotalEnemy and starts a repeating call every EnemyGenerateSpeed seconds. Each tick
 * picks a type at random and instantiates the matching prefab under this transform. It passes the
 * type to the enemy's CharacterMovement and takes the target and start position from the anchor
 * arrays, indexed by the tick counter. CharacterMovement later decrements TotalEnemyLive as
 * enemies die.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public GameObject enemy_prefab,enemyWithParachute_prefab,tank_prefab,helicopter_prefab;
	/// <summary>
	/// Ticks with a counter below 5 read index counter and later ticks read counter-5, so each
	/// array needs enough tagged objects for the level's enemy count.
	/// </summary>
	GameObject[] EnemyOnLeftAttachPos,EnemyOnRightAttachPos,paratroopersGenerationPos;
	GameObject[] helicoptersGenerationPos;

	GameObject[] EnemyLeftPos,EnemyRightPos;

	GameObject[] tanksGenerateOnLeftSide,tanksGenerateOnRightSide;
	GameObject[] tanksOnLeftAttackPos,tankOnRightAttackPos;

	GameObject[] helicopterGenerateOnLeftSide,helicopterGenerateOnRightSide;
	GameObject[] helicopterOnLeftAttackPos,helicopterOnRightAttackPos;

	/// <summary>
	/// Counts every tick, including the one that stops spawning, and picks both the side and the
	/// anchor index.
	/// </summary>
	int counter;
	int TotalEnemy;
	public int enemyType;

	/// <summary>
	/// Static and shared: set per level, copied in Start and decremented by CharacterMovement on
	/// each death.
	/// </summary>
	public static int TotalEnemyLive;
	public static int EnemyGenerateSpeed;


	void Awake(){

		EnemyOnLeftAttachPos=GameObject.FindGameObjectsWithTag("EnemyOnLeftAttach");
		EnemyOnRightAttachPos=GameObject.FindGameObjectsWithTag("EnemyOnRightAttach");

		EnemyLeftPos=GameObject.FindGameObjectsWithTag("EnemyLeft");
		EnemyRightPos=GameObject.FindGameObjectsWithTag("EnemyRight");
		paratroopersGenerationPos=GameObject.FindGameObjectsWithTag("ParatrooperPosition");

		tanksGenerateOnLeftSide=GameObject.FindGameObjectsWithTag("TanksLeft");
		tanksGenerateOnRightSide=GameObject.FindGameObjectsWithTag("TanksRight");
		tanksOnLeftAttackPos=GameObject.FindGameObjectsWithTag("TankOnLeft");
		tankOnRightAttackPos=GameObject.FindGameObjectsWithTag("TankOnRight");

		helicopterGenerateOnLeftSide=GameObject.FindGameObjectsWithTag("HelicopterLeft");
		helicopterGenerateOnRightSide=GameObject.FindGameObjectsWithTag("HelicopterRight");
		helicopterOnLeftAttackPos=GameObject.FindGameObjectsWithTag("HelicopterOnLeft");
		helicopterOnRightAttackPos=GameObject.FindGameObjectsWithTag("HelicopterOnRight");
	}
	void Start () {

		TotalEnemy = TotalEnemyLive;
		// The first spawn happens at once (delay 0), then one every EnemyGenerateSpeed seconds.
		InvokeRepeating ("EnemyIntialize",0,EnemyGenerateSpeed);
	}
	
	void EnemyIntialize () {
		

		if (counter < TotalEnemy) {
			
			int enemyInstanciaterandnumber;
			// Integer Random.Range excludes the max, so this gives 0-11. Values 0-5 (half) pick a
			// foot soldier, 6-9 (a third) a paratrooper, 10 a tank and 11 a helicopter (1 in 12
			// each).
			enemyInstanciaterandnumber = Random.Range (0, 12);
			Debug.Log ("A : " + enemyInstanciaterandnumber);
			if (enemyInstanciaterandnumber == 0 || enemyInstanciaterandnumber == 1 || enemyInstanciaterandnumber == 2 || enemyInstanciaterandnumber == 3 || enemyInstanciaterandnumber == 4 || enemyInstanciaterandnumber == 5) {
				enemyType = 0;//Simple enemy 
			} else if (enemyInstanciaterandnumber == 6 || enemyInstanciaterandnumber == 7 || enemyInstanciaterandnumber == 8 || enemyInstanciaterandnumber == 9) {
				enemyType = 1;	// Paratroopers

			} else if (enemyInstanciaterandnumber == 10) {
				enemyType = 2;	//tank

			} else if (enemyInstanciaterandnumber == 11) {
				enemyType = 3;	//heliopter
			}


			// Each branch parents the instance to this transform before scaling, so localScale is
			// relative to this object.
			if (enemyType == 0) {
				
				GameObject enemyInstance = Instantiate (enemy_prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				enemyInstance.transform.parent = this.transform;
				enemyInstance.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				// The type is passed before the target is set; for type 2 this cuts speed to a
				// third.
				enemyInstance.GetComponent<CharacterMovement> ().SetEnemyTypeAndBehaveiourAccordingly (enemyType);

				// Counters 0-4 spawn on the left and head for the left attack anchors; later
				// counters use the right-side arrays at counter-5, for example counter 7 uses
				// index 2.
				if (counter < 5) {
					enemyInstance.GetComponent<CharacterMovement> ().target = EnemyOnLeftAttachPos [counter].transform;
					enemyInstance.transform.position = EnemyLeftPos[counter].transform.position;
					// Left spawns use the Walk_Right prefix and right spawns use Walk_Left.
					enemyInstance.GetComponent<UISpriteAnimation> ().namePrefix = "Walk_Right";

				} else if (counter>4) {
					
					enemyInstance.GetComponent<CharacterMovement> ().target = EnemyOnRightAttachPos [counter - 5].transform;
					enemyInstance.transform.position = EnemyRightPos[counter-5].transform.position;
					enemyInstance.GetComponent<UISpriteAnimation> ().namePrefix = "Walk_Left";
				}
			} else if (enemyType == 1) {
				GameObject enemyInstance = Instantiate (enemyWithParachute_prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				enemyInstance.transform.parent = this.transform;
				enemyInstance.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				enemyInstance.GetComponent<CharacterMovement> ().SetEnemyTypeAndBehaveiourAccordingly (enemyType);

				if (counter < 5) {
					enemyInstance.GetComponent<CharacterMovement> ().target = EnemyOnLeftAttachPos [counter].transform;
					// Paratroopers use the foot soldiers' attack anchors but start from the
					// paratrooper anchors, which both sides index with counter or counter-5.
					enemyInstance.transform.position = paratroopersGenerationPos [counter].transform.position;
					enemyInstance.GetComponent<UISpriteAnimation> ().namePrefix = "Shoot0000";
				} else if (counter> 4) {

					enemyInstance.GetComponent<CharacterMovement> ().target = EnemyOnRightAttachPos [counter - 5].transform;
					enemyInstance.transform.position = paratroopersGenerationPos [counter - 5].transform.position;
					enemyInstance.GetComponent<UISpriteAnimation> ().namePrefix = "Shoot0000";
				}
			} else if (enemyType == 2) {
				GameObject enemyInstance = Instantiate (tank_prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				enemyInstance.transform.parent = this.transform;
				enemyInstance.transform.localScale = new Vector3 (0.8f, 0.9f, 0.8f);
				enemyInstance.GetComponent<CharacterMovement> ().SetEnemyTypeAndBehaveiourAccordingly (enemyType);

				// Tanks with a counter below 5 start at the right-side anchors and target the left
				// attack anchors, with isLeft false and the right-facing sprite; later counters
				// mirror this.
				if (counter < 5) {
					enemyInstance.GetComponent<CharacterMovement> ().isLeft = false;
					enemyInstance.GetComponent<UISprite> ().spriteName = "tankmoving_right_01";
					enemyInstance.GetComponent<CharacterMovement> ().target = tanksOnLeftAttackPos [counter].transform;
					enemyInstance.transform.position = tanksGenerateOnRightSide [counter].transform.position;
				} else if (counter>4) {
					enemyInstance.GetComponent<CharacterMovement> ().isLeft = true;


					enemyInstance.GetComponent<UISprite> ().spriteName = "tankmoving_left_01";
					enemyInstance.GetComponent<CharacterMovement> ().target = tankOnRightAttackPos [counter - 5].transform;
					enemyInstance.transform.position = tanksGenerateOnLeftSide [counter - 5].transform.position;
				}
			} else if (enemyType == 3) {
				GameObject enemyInstance = Instantiate (helicopter_prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				enemyInstance.transform.parent = this.transform;
				enemyInstance.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				enemyInstance.GetComponent<CharacterMovement> ().SetEnemyTypeAndBehaveiourAccordingly (enemyType);

				if (counter < 5) {
					// CharacterMovement.Enemy_Attack compares against these idle sprite names to
					// pick the blade animation, so the names must match there.
					enemyInstance.GetComponent<UISprite> ().spriteName = "halliidle_left_01";
					enemyInstance.GetComponent<CharacterMovement> ().target = helicopterOnLeftAttackPos [counter].transform;
					enemyInstance.transform.position = helicopterGenerateOnLeftSide [counter].transform.position;
				} else if (counter>4) {
					enemyInstance.GetComponent<UISprite> ().spriteName = "halliidle_right_01";
					enemyInstance.GetComponent<CharacterMovement> ().target = helicopterOnRightAttackPos [counter - 5].transform;
					enemyInstance.transform.position = helicopterGenerateOnRightSide [counter - 5].transform.position;
				}
			}
		}else{
			// Once counter reaches TotalEnemy, this tick stops every pending invoke on this
			// component.
			CancelInvoke();
		}

		// Example: with TotalEnemy 3, ticks 0-2 spawn and tick 3 cancels.
		counter++;
		print ("EnemyIntialize " + counter);
	}

}
