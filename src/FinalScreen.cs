/*
 * Runs the end screen: it logs a screen view, schedules a game-over ad, fires celebration
 * particles and shows the chosen character's picture. Three InvokeRepeating timers then drive the
 * decoration: a light chase every 0.5 s, a random star every 2 s, and a blink every 10 s that
 * steps through the eye methods below by chained Invoke calls. The buttons play a click sound and
 * then navigate, open more apps or share a screenshot.
 */
using UnityEngine;

public class FinalScreen : BasePanel
{
	public UITexture girl;
	public UITexture[] Blink;
	public Texture[] CloseLidTexture;
	public Texture[] OpenLidTexture;
	public GameObject[] lights;
	private int lightNumber;
	public GameObject[] stars;
	
	void Start()
	{
		UniversalAnalytics.LogScreenView ("Final Screen");
		// firstSessionPlayed is read first and set to true just after, so the first end screen in
		// a run waits 5 s before the ad and later ones wait 4 s.
		if (AdsManager.firstSessionPlayed) {
			Invoke("ShowAd", 4f);
		}
		else{
			Invoke("ShowAd", 5f);
		}
		 AdsManager.firstSessionPlayed = true;
		EmitCelebrationParticle.Instance.EmitTheParticles();
		// CharacterNumber values 0 to 3 each load Characters/N from Resources; any other value
		// leaves the texture set in the scene on girl.
		if (Singleton<GameManager>.Instance.CharacterNumber == 0)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/0");
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 1)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/1");
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 2)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/2");
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 3)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/3");
		}

		InvokeRepeating("startBlinking",1f ,10f);
		InvokeRepeating("ActiveLights",0.1f ,0.5f);
		// Resetting here is still in time, because the first ActiveLights call comes 0.1 s later
		// and not during Start.
		lightNumber = 0;
		InvokeRepeating("ActiveStars",0.1f ,2f);
	}
	void ShowAd(){
		AdsManager.ShowGameStateAd(eGameStates.GAMEOVER);
	}

	void ActiveStars()
	{
		for (int i = 0; i < stars.Length; i++) 
		{
			stars[i].SetActive(false);
		}
		// Unity's integer Random.Range excludes its upper bound, so this picks index 0 to 6, and
		// stars needs at least seven entries.
		int a = Random.Range(0,7);
		stars[a].SetActive(true);
	}

	void ActiveLights()
	{
		for (int i = 0; i < lights.Length; i++) {
			lights[i].SetActive (false);
		}
		lights[lightNumber].SetActive(true);
		// Advances the chase and wraps after index 9: showing light 9 makes lightNumber 10, which
		// resets to 0, so lights needs at least ten entries.
		lightNumber++;
		if (lightNumber > 9)
		{
			lightNumber = 0;
		}
	}

	/// <summary>
	/// Starts one blink chain: the eyes close at 0 s, open at 0.17, close at 2.17, open at 2.34,
	/// close at 2.51, open at 2.68, close at 4.68 and open at 4.85, so each chain ends well before
	/// the next 10 s repeat.
	/// </summary>
	void startBlinking()
	{
		Blink[0].mainTexture = CloseLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = CloseLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("OpenEyesFirstTime",0.17f);
	}
	void OpenEyesFirstTime()
	{
		Blink[0].mainTexture = OpenLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = OpenLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("CloseEyesSecondTime",2f);
		
	}
	void CloseEyesSecondTime()
	{
		Blink[0].mainTexture = CloseLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = CloseLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("OpenEyesSecondTime",0.17f);
	}
	void OpenEyesSecondTime()
	{
		Blink[0].mainTexture = OpenLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = OpenLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("CloseEyesThirdTime",0.17f);
	}
	void CloseEyesThirdTime()
	{
		Blink[0].mainTexture = CloseLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = CloseLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("OpenEyesThirdTime",0.17f);
	}
	void OpenEyesThirdTime()
	{
		Blink[0].mainTexture = OpenLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = OpenLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("CloseEyesFourthTime",2f);
	}
	void CloseEyesFourthTime()
	{
		Blink[0].mainTexture = CloseLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = CloseLidTexture[1];
		Blink[1].MakePixelPerfect();
		Invoke("OpenEyesFourthTime",0.17f);
	}
	void OpenEyesFourthTime()
	{
		Blink[0].mainTexture = OpenLidTexture[0];
		Blink[0].MakePixelPerfect();
		Blink[1].mainTexture = OpenLidTexture[1];
		Blink[1].MakePixelPerfect();
	}
	public void OnHomeButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);

	}

	public void CharacterSelectionClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);

	}
	public void MoreGameClicked()
	{
	Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
	public void SharingButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		NativeShare.Instance.ShareScreenshotWithText ("Hey, Checkout this awesome game, its just amazing.");
	}
}
