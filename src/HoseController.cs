/*
 * Switches every emitter in the array on or off together; HeliController calls one of these on
 * every frame.
 */
using UnityEngine;

public class HoseController : MonoBehaviour {

	public ParticleEmitter[] emiiters;

	// Use this for initialization
	void Start () {
	
	}

	public void emitOn()
	{
		for(int i=0;i<emiiters.Length;i++)
		{
			emiiters[i].emit = true;
		}
	}

	public void emitOff()
	{
		for(int i=0;i<emiiters.Length;i++)
		{
			emiiters[i].emit = false;
		}
	}
}
