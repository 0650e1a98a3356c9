/*
 * Fires the player's gun from the F key or the fire button. It plays the fire clip and casts a ray
 * from the main camera through circleGameObj's screen point as stillCam sees it. A hit on an
 * object tagged ENEMY damages it through its CharacterMovement, and a muzzle image shows for 0.1
 * s.
 */
using UnityEngine;

public class Firing : MonoBehaviour {

	public GameObject circleGameObj;
	public GameObject mazzleImg;
	public Camera stillCam;
	Vector3 firePos;
	public int FlashSize = 4;
	int EnemyDemageRate=35;
	public AudioClip fireClip;

	public GameObject Gun;
	public GameObject Flash;


	void Start () {
		firePos=stillCam.WorldToScreenPoint(circleGameObj.transform.position);
	}
	
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.F))  { 
			shoot();
			MazzleImg_Enable();
		}

	}

	void shoot(){
		if (Constants.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (fireClip, 1);
		}
		
		// Recomputed on every shot, so any move of circleGameObj since Start is used.
		firePos=stillCam.WorldToScreenPoint(circleGameObj.transform.position);


		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(firePos);
		// Only 3D colliders within 1500 units can be hit.
		bool isTargetHit=Physics.Raycast(ray.origin, ray.direction * 1500, out hit, 1500);
		if (isTargetHit && hit.collider.tag.Equals ("ENEMY")) {
			// The hit object must carry CharacterMovement, which lowers health by that enemy's own
			// healthReduceRate.
			hit.collider.gameObject.GetComponent<CharacterMovement>().Update_EnemyHealth(hit.collider.gameObject);
		}



	}

	public void Fire_Btn_Pressed(){
		shoot();
		MazzleImg_Enable();
	}

	void MazzleImg_Enable(){
		mazzleImg.transform.localScale=new Vector3(0.0002269459f,0.0002269459f,0.0002269459f);
		mazzleImg.SetActive (true);
		Invoke("MazzleImg_Disable",0.1f);
	}

	void MazzleImg_Disable(){
		mazzleImg.SetActive (false);
	}


}
