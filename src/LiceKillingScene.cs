/*
 * Runs the lice-tapping minigame: Start dresses the hair layers for the current character, each
 * tap marks a louse dead, animates it and queues a kill count, and Update eases the progress bar
 * upward after each tap. After the fourth counted kill the scene sets isLiceKilled on GameManager
 * and returns to the play screen, whose Start reads that flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class LiceKillingScene : BasePanel {

	public List<GameObject> lices = new List<GameObject>();
	public UITexture[] Furs;
	GameObject tappedLice ; 
	public Texture deadLice;
	public GameObject progressBar;
	bool isLiceDead;
	float progressvalue1 ;
	// Use this for initialization
	
	void Start ()
	{
		// The kill counter lives on GameManager, so it is zeroed each time this scene starts;
		// characters 2 and 3 share the third hair set, and other numbers keep the textures set in
		// the scene.
		Singleton<GameManager>.Instance.licekillednumber = 0 ; 
		if (Singleton<GameManager>.Instance.CharacterNumber == 0)
		{
			Furs[0].mainTexture = Resources.Load<Texture>("HairsForLices/hairBack1");
			Furs[0].MakePixelPerfect();
			Furs[1].mainTexture = Resources.Load<Texture>("HairsForLices/hairtop1");
			Furs[1].MakePixelPerfect();
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 1)
		{
			Furs[0].mainTexture = Resources.Load<Texture>("HairsForLices/hairBack2");
			Furs[0].MakePixelPerfect();
			Furs[1].mainTexture = Resources.Load<Texture>("HairsForLices/hairtop2");
			Furs[1].MakePixelPerfect();
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 2)
		{
			Furs[0].mainTexture = Resources.Load<Texture>("HairsForLices/hairBack3");
			Furs[0].MakePixelPerfect();
			Furs[1].mainTexture = Resources.Load<Texture>("HairsForLices/hairtop3");
			Furs[1].MakePixelPerfect();
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 3)
		{
			Furs[0].mainTexture = Resources.Load<Texture>("HairsForLices/hairBack3");
			Furs[0].MakePixelPerfect();
			Furs[1].mainTexture = Resources.Load<Texture>("HairsForLices/hairtop3");
			Furs[1].MakePixelPerfect();
		}


		isLiceDead = false;
	}
	void Update()
	{
		if (isLiceDead)
		{
			// Each kill raises the bar by 0.01 per frame until it reaches 0.28 above the kill's start
			// value (set in LiceClick), so four kills give 4 × 0.28 = 1.12, filling the bar.
			if (progressBar.GetComponent<UIProgressBar>().value < progressvalue1+ 0.28f)
			{
				progressBar.GetComponent<UIProgressBar>().value += 0.01f;
			}
			else{
				isLiceDead = false;
			}
		}
	}

	public void LiceClick (GameObject lice)
	{
		tappedLice = lice ; 
		// Removing the louse from the list and turning off its collider take it out of further
		// touch hits.
		lices.Remove(tappedLice.gameObject);
		tappedLice.gameObject.GetComponent<BoxCollider>().enabled = false ;
		// Each tap schedules its own KillingLice call, so the count rises once per tap, 0.3 s
		// after it.
		Invoke("KillingLice",0.3f);
		tappedLice.gameObject.GetComponent<UITexture>().mainTexture = deadLice;
		tappedLice.gameObject.GetComponent<UITexture>().MakePixelPerfect();
		tappedLice.GetComponent<TweenPosition>().enabled = false ;
		 // A louse tapped while the bar is still rising starts from the earlier kill's target, so
		 // each kill adds 0.28.
		 progressvalue1 = isLiceDead ? progressvalue1 + 0.28f : progressBar.gameObject.GetComponent<UIProgressBar>().value ;
		isLiceDead = true ;
		tappedLice.GetComponent<TweenRotation>().PlayForward();
		int rand1 = Random.Range(0,2);
		if (rand1 == 0)
		{
			Singleton<SoundManager>.Instance.PlayBecteriasound();
		}
		else{
			Singleton<SoundManager>.Instance.PlayBecteriasound1();
		}
	}

	void KillingLice()
	{
		Singleton<GameManager>.Instance.licekillednumber ++ ; 
		// The fourth kill is the first to push the count above 3, which ends the scene.
		if (Singleton<GameManager>.Instance.licekillednumber > 3)
		{
			Singleton<GameManager>.Instance.isLiceKilled = true ;
			EmitShineParticles.Instance.EmitTheParticles();
			Invoke("JumpToPlayScreen",1f);
		}
	}

	void JumpToPlayScreen()
	{
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.PlayScreen);
		
	}
}
