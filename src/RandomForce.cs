/*
 * Once AddForce is called, it hides the game-over controls and detaches the first rotor at 3
 * seconds with fire and destroyer particles. It hides both rotors at 4 seconds and pushes the
 * rigidbody every frame for up to 15 seconds. Touching Ground plays the blast and schedules
 * GameOver 4.3 seconds later, in addition to the 10 second call.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour {
	float startTime;
	bool addForce;
	bool gameOver = false;
	public GameObject rotor;
	public GameObject rotor2;
	public GameObject destroyerParticle;
	public GameObject fireParticle;

	public AudioClip blast;

	// Use this for initialization
	void Start () {


	}
	void OnEnable () {
		
	}



	
	void AddForce()
	{

		addForce = true;
		startTime = Time.time;
		Invoke("removeRotor",3.0f);
		Invoke("deleteRotor",4.0f);
		
		Invoke("GameOver",10);
		Singleton<GameController>.Instance.sceneContoller.hideGameOverControls();
	}

	void removeRotor()
	{
		rotor.transform.parent = null;
		fireParticle.SetActive(true);
		destroyerParticle.SetActive(true);
	}
	void deleteRotor()
	{
		rotor.SetActive(false);
		rotor2.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		if(!addForce)
		{
			return;
		}

		if(Time.time- startTime<15)
		{
			GetComponent<Rigidbody>().AddRelativeForce(5,-10,7);
		}
	}

	void OnCollisionEnter(Collision collision) {


		if(addForce && collision.gameObject.tag=="Ground")
		{
	
			GetComponent<AudioSource>().PlayOneShot(blast,0.4f);
			Invoke("GameOver",4.3f);
			addForce= false;
		}
		
		
	}
	
	void GameOver()
	{
		// This flag and CancelInvoke stop the second scheduled call from reaching SceneController.
		if(gameOver)
		{
			return;
		}
		gameOver = true;
		CancelInvoke("GameOver");
		Singleton<GameController>.Instance.sceneContoller.GameOver();
	}
}
