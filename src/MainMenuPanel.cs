/*
 * Handles the main menu buttons: each plays a click sound, then pushes a panel, opens more apps,
 * or toggles all game audio.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public GameObject musicOn;
	public GameObject musicOff;
	// Use this for initialization
	void Start ()
	{
		UniversalAnalytics.LogScreenView ("MainMenu Screen");

	}

	public void OnClickPrivacyPolicy()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}

	public void OnClickMoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
		public void SoundOnBtnCallBack()
		{
			Singleton<SoundManager>.Instance.PlayButtonSound();
			// Volume 0 switches sound back to full and shows the on icon; any other volume mutes
			// everything through AudioListener and shows the off icon, so the button toggles.
			if (AudioListener.volume == 0)
			{
				AudioListener.volume = 1;
				musicOff.SetActive(false);
				musicOn.SetActive(true);
		       		
			}
			else
			{
				AudioListener.volume = 0;
				musicOff.SetActive(true);
				musicOn.SetActive(false);
				
			}
		}
}
