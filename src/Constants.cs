/*
 * Wraps the sound and music flags in PlayerPrefs, where 0 (also the default when unset) means on
 * and any other value means off.
 */
using UnityEngine;

public static class Constants  {
	public static bool isSoundOn()
	{
		if (PlayerPrefs.GetInt ("sound", 0) == 0) {
			return true;
		}
		return false;
	}
	public static bool isMusicOn()
	{
		if (PlayerPrefs.GetInt ("music", 0) == 0) {
			return true;
		}
		return false;
	}

	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt ("music", val);
	}

	public static void setSound(int val)
	{
		PlayerPrefs.SetInt ("sound", val);
	}
	
}
