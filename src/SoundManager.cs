/*
 * Plays game audio through two sources. The required AudioSource on this object carries background
 * music and one-shot jingles, while inGameLoopAudioSource carries tool and button sounds. Each
 * tool or button method first calls StopInGameLoop, which halts that source and resets its volume
 * to 1, then plays its clip if one is assigned. The background methods only pick a clip. Start
 * applies the isSound mute, picks the menu or game track, and is the only place the main source is
 * started with Play.
 */
using UnityEngine;
/// <summary>
/// This ensures the AudioSource that every GetComponent&lt;AudioSource&gt;() call here relies on.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> 
{
	/// <summary>
	/// Mirrors the main source's mute state: Start applies it, and the mute methods keep it in
	/// step.
	/// </summary>
	public bool isSound = true;
	
	public AudioSource inGameLoopAudioSource;
	
	/// <summary>
	/// True plays the menu track at Start; false plays the game track.
	/// </summary>
	public bool isMultipleSounds;

	public AudioClip characterSelectionSound;
	public AudioClip button1ClickSound;
	public AudioClip buttonClickSound;
	public AudioClip becteriaDeath;
	public AudioClip becteriaDeath1;
	public AudioClip megnifySound;
	public AudioClip cameraSound;
	public AudioClip TraySound;
	public AudioClip waxRemovingSound;
	public AudioClip levelFailedSound;
	public AudioClip levelSuccessSound;
	public AudioClip popUpSound;
	public AudioClip iapSuccessSound;
	public AudioClip dailyBonusSound;
	public AudioClip EyeDroperApplySound;
	public AudioClip AhSound;
	public AudioClip creamApplySound;
	public AudioClip tweezerApplySound;
	public AudioClip waxApplySound;
	public AudioClip cottonBudApplySound;
	public AudioClip popperApplySound;
	public AudioClip menuBGSound;
	public AudioClip gameBGSound;
	public AudioClip endGameBGSound;
	
	void Awake()
	{
		// Keeps this object, and so the music, alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	void Start () 
	{
		if(isSound == false)
		{
			GetComponent<AudioSource>().mute = true;
		}
		else
		{
			GetComponent<AudioSource>().mute = false;
		}
		
		if(isMultipleSounds == true)
		{
			PlayMenuBackgroundSound();
		}
		else
		{
			PlayBackgroundSound();
		}
		
		// Skips Play when the source is already playing, so the track is not restarted.
		if(!this.GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}		
	}
	
	/// <summary>
	/// Uses Play rather than PlayOneShot, so the sound keeps going until StopInGameLoop. ApplyWax
	/// calls that on release and at completion.
	/// </summary>
	public void PlayWaxSound()
	{
		StopInGameLoop();
		if(waxApplySound)
		{
			inGameLoopAudioSource.clip = waxApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	public void PlayEarBudSound()
	{
		StopInGameLoop();		
		if(cottonBudApplySound)
		{
			// The reduced volume stays until the next StopInGameLoop, which restores it to 1.
			inGameLoopAudioSource.volume=0.05f;
			inGameLoopAudioSource.clip = cottonBudApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	public void PlayCreamApplySound()
	{
	   StopInGameLoop();
		if(creamApplySound)
		{
			inGameLoopAudioSource.clip = creamApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	/// <summary>
	/// Every inGameLoopAudioSource method calls this first. Resetting the volume here undoes
	/// PlayEarBudSound's 0.05.
	/// </summary>
	public void StopInGameLoop()
	{
		inGameLoopAudioSource.volume=1;
		inGameLoopAudioSource.Stop();
	}
	
	/// <summary>
	/// Only assigns the clip and does not call Play.
	/// </summary>
	public void PlayBackgroundSound()
	{
		if(gameBGSound)
		{
			GetComponent<AudioSource>().clip = gameBGSound;
		}
	}
	public void PlayEndGameSound()
	{
		if(endGameBGSound)
		{
			GetComponent<AudioSource>().clip = endGameBGSound;
		}
	}
	public void PlayMenuBackgroundSound()
	{
		if(menuBGSound)
		{
			GetComponent<AudioSource>().clip = menuBGSound;
		}
	}
	
	public void PlayPopperDropSound()
	{
		StopInGameLoop();
		if(popperApplySound)
		{
			inGameLoopAudioSource.clip = popperApplySound;
            // PlayOneShot plays its argument independently of clip, so the assignment above
            // matters only to a later Play call on this source.
            inGameLoopAudioSource.PlayOneShot(popperApplySound);
		}
	}
	public void PlayAhSound()
	{
		StopInGameLoop();
		if(AhSound)
		{
			inGameLoopAudioSource.clip = AhSound;
            inGameLoopAudioSource.PlayOneShot(AhSound);
		}
	}
	public void PlayTweazerSound()
	{
				StopInGameLoop();
		if(tweezerApplySound)
		{
			inGameLoopAudioSource.clip = tweezerApplySound;
            inGameLoopAudioSource.PlayOneShot(tweezerApplySound);
		}
	}
	public void PlayButtonSound()
	{
		StopInGameLoop();
		if(buttonClickSound)
		{
			inGameLoopAudioSource.clip = buttonClickSound;
            inGameLoopAudioSource.PlayOneShot(buttonClickSound);
		}
	}
	public void PlayButton1Sound()
	{
		StopInGameLoop();
		if(button1ClickSound)
		{
			inGameLoopAudioSource.clip = button1ClickSound;
            inGameLoopAudioSource.PlayOneShot(button1ClickSound);
		}
	}
	public void PlayEyeDropSound()
	{		
		// Goes through NGUITools.PlaySound instead of either source and skips StopInGameLoop, so a
		// running tool sound is not cut off.
		NGUITools.PlaySound(EyeDroperApplySound);
	}

	public void PlayBecteriasound()
	{
		StopInGameLoop();
		if(becteriaDeath)
		{
			inGameLoopAudioSource.clip = becteriaDeath;
            inGameLoopAudioSource.PlayOneShot(becteriaDeath);
		}
	}
	public void PlayBecteriasound1()
	{
		StopInGameLoop();
		if(becteriaDeath1)
		{
			inGameLoopAudioSource.clip = becteriaDeath1;
            inGameLoopAudioSource.PlayOneShot(becteriaDeath1);
		}
	}
	
	public void PlayMegnifysound()
	{
		StopInGameLoop();
		if(megnifySound)
		{
			inGameLoopAudioSource.clip = megnifySound;
            inGameLoopAudioSource.PlayOneShot(megnifySound);
		}
	}
	public void PlayCameraSound()
	{
		StopInGameLoop();
		if(cameraSound)
		{
			inGameLoopAudioSource.clip = cameraSound;
            inGameLoopAudioSource.PlayOneShot(cameraSound);
		}
	}
	public void playTraySound()
	{
		StopInGameLoop();
		if(TraySound)
		{
			inGameLoopAudioSource.clip = TraySound;
            inGameLoopAudioSource.PlayOneShot(TraySound);
		}
	}
	public void playWaxRemovingSound()
	{
		StopInGameLoop();
		if(waxRemovingSound)
		{
			inGameLoopAudioSource.clip = waxRemovingSound;
            inGameLoopAudioSource.PlayOneShot(waxRemovingSound);
		}
	}
	public void PlayLevelFailedSound()
	{
		if(levelFailedSound)
		{
			// Jingles are layered over the music with PlayOneShot, leaving the background clip in
			// place.
			GetComponent<AudioSource>().PlayOneShot(levelFailedSound);
		}
	}
	public void PlayLevelCompleteSound()
	{
		if(levelSuccessSound)
		{
			GetComponent<AudioSource>().PlayOneShot(levelSuccessSound);
		}
	}
	public void PlayPopUpSound()
	{
		if(popUpSound)
		{
			GetComponent<AudioSource>().PlayOneShot(popUpSound);
		}
	}
	public void PlayIAPSucessSound()
	{
		if(iapSuccessSound)
		{
			GetComponent<AudioSource>().PlayOneShot(iapSuccessSound);
		}
	}
	public void PlayDailyBonusSound()
	{
		if(dailyBonusSound)
		{
			GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
		}
	}
	/// <summary>
	/// Mutes the main source and records the choice in isSound.
	/// </summary>
	public void PlayMuteSound()
	{
		isSound = false;
		GetComponent<AudioSource>().mute = true;
	}
	public void PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
	}
}
