/*
 * Each constructed component overwrites the static instance, and Instance adds a T component to
 * SingletonManager's object when none exists. ExecuteAfterCoroutine runs a coroutine on this
 * component, then calls the action.
 */
using UnityEngine;
using System.Collections;
using System;

public class Singleton<T> : MonoBehaviour where T : class{

	protected static T _instance;

	public Singleton()
	{
		_instance = this as T;
	}

	public static T Instance
	{

		get{
			if(_instance == null)
			{
				_instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
			}
			return _instance;
		}

	}

	public static void Instantiate()
	{
		_instance = Instance;
	}

	public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action)
	{
		StartCoroutine (ExecuteAfterCoroutineActual (coroutine, action));
	}
	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
	{
		yield return StartCoroutine(coroutine);
		action();
	}

}
