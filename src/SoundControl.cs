using UnityEngine;

/// <summary>
/// Sound control.
/// </summary>
public class SoundControl : MonoBehaviour
{
	/// <summary>
	/// The main menu music manager.
	/// </summary>
	public AudioSource mainMenuMusicManager;

	/// <summary>
	/// The main menu sound manager.
	/// </summary>
	public AudioSource mainMenuSoundManager;

	/// <summary>
	/// The button click sound.
	/// </summary>
	public AudioClip buttonClickSound;

	/// <summary>
	/// The home music.
	/// </summary>
	public AudioClip homeMusic;

	/// <summary>
	/// The store music.
	/// </summary>
	public AudioClip storeMusic;

	/// <summary>
	/// The mission selection music.
	/// </summary>
	public AudioClip missionSelectionMusic;

	/// <summary>
	/// The purchase sound.
	/// </summary>
	public AudioClip PurchaseSound;

	public AudioClip typingSound;


	/// <summary>
	/// The music on button.
	/// </summary>
	public GameObject musicOnButton;

	/// <summary>
	/// The music off button.
	/// </summary>
	public GameObject musicOffButton;

	/// <summary>
	/// The sound on button.
	/// </summary>
	public GameObject soundOnButton;

	/// <summary>
	/// The sound off button.
	/// </summary>
	public GameObject soundOffButton;

	/// <summary>
	/// The music check.
	/// </summary>
	public bool musicCheck;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Music and sound are on when their prefs are 0 (the default) and off when 1, so a first
		// run has both on.
		Singleton<GameController>.Instance.soundControl = this;
		if (SoundControl.isMusicOn())
		{
			musicOnButton.SetActive(true);
			musicOffButton.SetActive(false);
		}
		else
		{
			musicOnButton.SetActive(false);
			musicOffButton.SetActive(true);
		}
		if (SoundControl.isSoundOn())
		{
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
		}
		else
		{
			soundOnButton.SetActive(false);
			soundOffButton.SetActive(true);
		}

		mainMenuMusicManager.clip = homeMusic;
		if (SoundControl.isMusicOn())
		{
			mainMenuMusicManager.Play();
		}
	}


	public void MusicOn()
	{
		if (SoundControl.isSoundOn())
		{
			mainMenuSoundManager.PlayOneShot(buttonClickSound);
		}
		// Setting 0 means music on.
		SoundControl.setMusic(0);
		// Update reads the new pref on the next frame and starts or stops the music.
		musicCheck = true;
		musicOnButton.SetActive(true);
		musicOffButton.SetActive(false);
	}
	public void MusicOff()
	{
		if (SoundControl.isSoundOn())
		{
			mainMenuSoundManager.PlayOneShot(buttonClickSound);
		}
		SoundControl.setMusic(1);
		musicCheck = true;
		musicOnButton.SetActive(false);
		musicOffButton.SetActive(true);
	}
	public void soundOn()
	{

		// Checks before saving, so turning sound off still clicks and turning it on from off is
		// silent.
		if (SoundControl.isSoundOn())
		{
			mainMenuSoundManager.PlayOneShot(buttonClickSound);
		}
		SoundControl.setSound(0);
		soundOnButton.SetActive(true);
		soundOffButton.SetActive(false);
	}
	public void soundOff()
	{
		if (SoundControl.isSoundOn())
		{
			mainMenuSoundManager.PlayOneShot(buttonClickSound);
		}
		SoundControl.setSound(1);
		soundOnButton.SetActive(false);
		soundOffButton.SetActive(true);
	}

	/// <summary>
	/// Determines whether this instance is sound on.
	/// </summary>
	/// <returns><c>true</c> if this instance is sound on; otherwise, <c>false</c>.</returns>
	public static bool isSoundOn()
	{
		if (PlayerPrefs.GetInt("sound", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static bool isMusicOn()
	{
		if (PlayerPrefs.GetInt("music", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Sets the music.
	/// </summary>
	/// <param name="val">Value.</param>
	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt("music", val);
	}
	public static void setSound(int val)
	{
		PlayerPrefs.SetInt("sound", val);
	}


	void Update()
	{
		if (musicCheck)
		{

			// Play restarts the current clip from the beginning.
			if (PlayerPrefs.GetInt("music", 0) == 1)
			{
				mainMenuMusicManager.Stop();
			}
			else if (PlayerPrefs.GetInt("music", 0) == 0)
			{
				mainMenuMusicManager.Play();
			}

			musicCheck = false;
		}

	}

}
