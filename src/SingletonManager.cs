using UnityEngine;

public class SingletonManager {

	static GameObject holder;

	/// <summary>
	/// Made once and kept across scene loads; Singleton adds missing instances to it.
	/// </summary>
	public static GameObject gameObject
	{
		get{
			if(holder == null)
			{
				holder = new GameObject ("SingletonManager");
				Object.DontDestroyOnLoad (holder);
			}
			return holder;
		}
	}
}
