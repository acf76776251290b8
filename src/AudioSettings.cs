/*
 * Keeps two saved on/off flags, one for sound effects and one for music, and applies them by
 * muting AudioSource components. Music sources are found once by the "Music" tag. Sound settings
 * reach every AudioSource that has a clip, music included, so each change re-applies the music
 * flag afterward. The click handlers flip a flag, re-apply mutes, save the flag to PlayerPrefs and
 * redraw the toggle buttons.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour 
{
	public static AudioSettings instance;
	/// <summary>
	/// 1 means on and 0 means off; the value here is only the default when nothing is saved.
	/// </summary>
	internal static int soundStatus = 1;
	internal static int musicStatus = 1;
	AudioSource[] musics;
	public UIStateToggleBtn soundButton, musicButton;
	public TextMesh soundText ,musicText;
	void Awake()
	{
		instance = this;
	}
	void Start () 
	{
		soundStatus = PlayerPrefs.GetInt ("Sound Status" , soundStatus);
		musicStatus = PlayerPrefs.GetInt ("Music Status" ,musicStatus);
		GameObject[] g = GameObject.FindGameObjectsWithTag ("Music");
		musics = new AudioSource[g.Length];
		for(int i =0 ; i < g.Length ; i++)
		{
			musics[i] = g[i].GetComponent<AudioSource>();
			musics[i].mute = true;
		}
		
		SetInitialSoundSettings();
		SetButtonStates();
		// Runs again 0.01 s later, so the button states are applied once more on a later frame.
		Invoke ("SetButtonStates" , 0.01f);
	}
	
	void SetButtonTexts()
	{
		if(soundText == null || musicText == null )
		{
			return;
		}
		if(soundStatus == 0 ) 
		{
			soundText.text = "Sound Off";
		}
		else
		{
			soundText.text = "Sound On";
		}
		if(musicStatus == 0)
		{
			musicText.text = "Music Off";
		}
		else
			musicText.text = "Music On";
	}
	void SetButtonStates()
	{
		SetButtonTexts();
		
		if(soundButton == null || musicButton == null )
		{
			return;
		}
		if(soundStatus == 0 ) 
		{
			// Off maps to button state 1, and on maps to state 0.
			soundButton.SetState(1);
			
		}
		else
		{
			soundButton.SetState(0);
		}
		if(musicStatus == 0)
		{
			musicButton.SetState(1);
			
		}
		else
			musicButton.SetState(0);
	}
	void  SetInitialSoundSettings() 
	{
		SetSoundSettings();
		for(int i = 0; i < musics.Length; i++)
		{
			if(musicStatus == 0)
			{
				musics[i].mute = true;
			}
			else 
			{
				musics[i].mute = false;
			}
		}
		
	}
	
	internal void MusicONOFFButtonClicked() 
	{
		if(musicStatus ==1)
			musicStatus = 0;
		else
			musicStatus = 1;


		for(int i = 0; i < musics.Length; i++)
		{
			if(musicStatus == 0)
			{
				musics[i].mute = true;
			}
			else 
			{
				musics[i].mute = false;
			}
		}
		
		SetButtonStates();
		PlayerPrefs.SetInt ("Music Status" ,musicStatus);
	}
	
	internal void SoundONOFFButtonClicked() 
	{
		if(soundStatus ==1)
			soundStatus = 0;
		else
			soundStatus = 1;
		
		// SetSoundSettings also mutes or unmutes the music sources, so the loop below sets them
		// back in line with musicStatus.
		SetSoundSettings();
		
		for(int i = 0; i < musics.Length; i++)
		{
			if(musicStatus == 0)
			{
				musics[i].mute = true;
			}
			else 
			{
				musics[i].mute = false;
			}
		}
		PlayerPrefs.SetInt ("Sound Status" , soundStatus);
		SetButtonStates();
	}
	
	internal static void SetSoundSettings() 
	{
		AudioSource[] audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		for(int i = 0; i < audios.Length; i++) 
		{
			// Sources without a clip are skipped.
			if(!audios[i].clip)
				continue;
			if(soundStatus == 0) 
			{
				audios[i].mute = true;
			}
			else 
			{
				audios[i].mute = false;
			}
		}
	}
	
}
