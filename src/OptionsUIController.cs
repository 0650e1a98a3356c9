/*
 * Start takes the main menu's AudioSource, and setBtns shows each toggle's state, writing 0 for
 * music or sound if it was never saved. The toggles flip state through Constants and start or stop
 * the menu music. The slider stores "sensitivity", and Back plays the click and destroys the panel
 * after 0.1 seconds.
 */
using UnityEngine;

public class OptionsUIController : MonoBehaviour {

	public UISprite Music;
	public UISprite Sound;

	public UISlider slider;
	public AudioClip clickClip;

	AudioSource source;
	// Use this for initialization
	void Awake () {

	
	}

	void Start()
	{
		source = FindObjectOfType<MainMenuUiController>().GetComponent<AudioSource>();
		setBtns();
	}

	void setBtns()
	{
		if(!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music",0);
			Music.spriteName = "btnOn";
		}
		else
		{
			if(!Constants.isMusicOn())
			{
				Music.spriteName = "btnOff";
			}
			else
			{
				Music.spriteName = "btnOn";
			}
		}
		

		if(!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound",0);
			Sound.spriteName = "btnOn";
		}
		else
		{
			if(!Constants.isSoundOn())
			{
				Sound.spriteName = "btnOff";
			}
			else
			{
				Sound.spriteName = "btnOn";
			}
		}

	}

	public void MusicClicked()
	{
		// From what each branch writes, 0 means on and 1 means off: turning music off writes 1 and
		// stops the source.
		if(Constants.isMusicOn())
		{
			Music.spriteName = "btnOff";
			Constants.setMusic(1);
			source.Stop();
		}
		else
		{
			Music.spriteName = "btnOn";
			Constants.setMusic(0);
			source.Play();
		}
	}

	public void SoundClicked()
	{
		if(Constants.isSoundOn())
		{
			Sound.spriteName = "btnOff";
			Constants.setSound(1);
		}
		else
		{
			Sound.spriteName = "btnOn";
			Constants.setSound(0);
		}
	}

	public void OnSliderChange()
	{
		PlayerPrefs.SetFloat("sensitivity",slider.sliderValue);
	}

	public void BackPressed()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(clickClip);
		}
		Destroy(this.gameObject,0.1f);
		Resources.UnloadUnusedAssets();
	}




}
