/*
 * Holds per-level setup for SceneController: the first camera pose, the target, levelTime in
 * minutes, and three particle systems. Reduce hands emission from one system to the next for turns
 * 1, 2 and 3.
 */
using UnityEngine;

public class LevelMetaGamePlay : MonoBehaviour {
	
	public Transform firstcamTransform;
	public Transform target;
	
	public float levelTime = 5.0f;
	public ParticleSystem[] particles;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Reduce(int turn)
	{
		if(turn == 1)
		{
			particles[0].loop = false;
			particles[0].enableEmission = false;
			particles[1].enableEmission = true;

			particles[1].gameObject.SetActive (true);
		}
		else
			if(turn == 2)
		{
			particles[1].enableEmission = false;
			particles[2].enableEmission = true;
			particles[2].gameObject.SetActive (true);
		}
		else
			if(turn == 3)
			{
				particles[2].enableEmission = false;


			}
	
	}
}
