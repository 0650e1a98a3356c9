// Stand-in for NGUI's widgets, not NGUI itself: each holds the state the scripts set; nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>The value is held in 0..1, as NGUI does; sliderValue is its older name.</summary>
public class UISlider : MonoBehaviour
{
	float sliderPosition = 1;
	public float value { get { return sliderPosition; } set { sliderPosition = Math.Clamp(value, 0, 1); } }
	public float sliderValue { get { return value; } set { this.value = value; } }
}

/// <summary>Plays the frames whose sprite names start with namePrefix; no frames are drawn.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
	public bool loop = true;
	public bool isPlaying = true;

	public void ResetToBeginning() { isPlaying = true; }
	public void Play() { isPlaying = true; }
}
