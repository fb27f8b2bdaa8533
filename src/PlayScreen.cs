/*
 * Sets up the main treatment scene and unlocks its tools one at a time. Start shows the
 * character's picture and matching ear, then reads GameManager.isLiceKilled: before the lice
 * minigame it unlocks the tweezer and shows the treatment layers, and after it hides them and
 * shows only the Next button. EnableNextItemFirstScene gates every step, and each wax strip runs
 * as a timed chain: tween on, wait 3 s, tear off with sound and a pained face, then become
 * draggable. The magnifier leads to the lice scene, and Next leads to the final screen.
 */
using UnityEngine;

public class PlayScreen : BasePanel
{
	public UITexture girl;
	public GameObject[] tableItems;
	public GameObject nextButton;
	public GameObject progressBar;
	public GameObject WaxRemoverRight;
	public GameObject WaxRemoverLeft;
	public GameObject WaxCreamRight;
	public GameObject WaxCreamLeft;
	public GameObject WaxDeattachRight;
	public GameObject WaxDeattachLeft;
	public GameObject tray;
	public GameObject FacialHairRight;
	public GameObject FacialHairLeft;
	public GameObject earLeftFirst;
	public GameObject earLeftSecond;
	public GameObject earLeftThird;
	public UITexture lips;
	public Texture openLips;
	public Texture normalLips;
	public GameObject lices;
	public GameObject pimples;
	public GameObject bodyItems;
	public GameObject features;
	public UITexture[] Blink;
	public Texture[] CloseLidTexture;
	public Texture[] OpenLidTexture;
	public GameObject[] hairLices;
	public GameObject[] eyeRedness;
	public GameObject lightPanel;
	public GameObject megnify;
	public GameObject[] guestures;
	public GameObject[] guesturesforbandages;

	void Start()
	{
		UniversalAnalytics.LogScreenView ("GamePlay Screen");

		// Characters 1 and 3 both use the second ear object; a number outside 0 to 3 leaves the
		// picture and ears as set in the scene.
		if (Singleton<GameManager>.Instance.CharacterNumber == 0)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/0");
			earLeftFirst.SetActive(true);
			earLeftSecond.SetActive(false);
			earLeftThird.SetActive(false);
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 1)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/1");
			earLeftFirst.SetActive(false);
			earLeftSecond.SetActive(true);
			earLeftThird.SetActive(false);
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 2)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/2");
			earLeftFirst.SetActive(false);
			earLeftSecond.SetActive(false);
			earLeftThird.SetActive(true);
		}
		else if (Singleton<GameManager>.Instance.CharacterNumber == 3)
		{
			girl.mainTexture = Resources.Load<Texture>("Characters/3");
			earLeftFirst.SetActive(false);
			earLeftSecond.SetActive(true);
			earLeftThird.SetActive(false);
		}

		// False means a fresh treatment; true means the player has come back from the lice scene.
		if (!Singleton<GameManager>.Instance.isLiceKilled)
		{
			EnableNextItemFirstScene("Tweezer");
			megnify.SetActive(false);
			eyeRedness[0].SetActive(true);
			eyeRedness[1].SetActive(true);
			lices.SetActive(true);
			pimples.SetActive(true);
			bodyItems.SetActive(true);
			features.SetActive(true);
			progressBar.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			EnableNextItemFirstScene("Next");
			eyeRedness[0].SetActive(false);
			eyeRedness[1].SetActive(false);
			lices.SetActive(false);
			pimples.SetActive(false);
			bodyItems.SetActive(false);
			features.SetActive(false);
			megnify.SetActive(false);
			progressBar.transform.parent.gameObject.SetActive(false);
		}
		// Blinking is started only when no plucker is being applied on entry.
		if (!Singleton<GameManager>.Instance.isPluckerApplying)
		{
			InvokeRepeating("startBlinking",1f ,10f);
		}
		// Hair lice start untappable; only the Lices step turns their colliders on.
		foreach (GameObject lice in hairLices)
		{
			lice.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	/// <summary>
	/// Locks every table item by turning off its collider, drag and scale tween, then unlocks at
	/// most the one named; tableItems and guestures 0 to 4 stand for Tweezer, Wax, EarBud,
	/// EyeDroper and PimplePopper in that order. An unknown name leaves every item locked.
	/// </summary>
	void EnableNextItemFirstScene(string itemName)
	{
		foreach (GameObject itm in tableItems)
		{
			itm.gameObject.GetComponent<BoxCollider>().enabled = false;
			itm.gameObject.GetComponent<UIDragObject>().enabled = false;
			itm.gameObject.GetComponent<TweenScale>().enabled = false;
		}
		if (itemName == "Tweezer")
		{
			guestures[0].SetActive(true);
			tableItems[0].GetComponent<BoxCollider>().enabled = true ;
			tableItems[0].GetComponent<UIDragObject>().enabled = true;
			tableItems[0].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "Wax")
		{
			guestures[1].SetActive(true);
			tableItems[1].GetComponent<BoxCollider>().enabled = true ;
			tableItems[1].GetComponent<UIDragObject>().enabled = true;
			tableItems[1].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "EarBud")
		{
			guestures[2].SetActive(true);
			tableItems[2].GetComponent<BoxCollider>().enabled = true ;
			tableItems[2].GetComponent<UIDragObject>().enabled = true;
			tableItems[2].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "EyeDroper")
		{
			guestures[3].SetActive(true);
			tableItems[3].GetComponent<BoxCollider>().enabled = true ;
			tableItems[3].GetComponent<UIDragObject>().enabled = true;
			tableItems[3].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "PimplePopper")
		{
			guestures[4].SetActive(true);
			tableItems[4].GetComponent<BoxCollider>().enabled = true ;
			tableItems[4].GetComponent<UIDragObject>().enabled = true;
			tableItems[4].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "WaxRemoverRight")
		{
			WaxRemoverRight.SetActive(true);
			// The strip slides in 0.3 s to 0.01 units below the right wax cream, in world
			// coordinates, and DeAttach follows 3 s later.
			Vector3 newpos = new Vector3(WaxCreamRight.transform.position.x, WaxCreamRight.transform.position.y - 0.01f , 0f);
			TweenPosition.Begin(WaxRemoverRight.gameObject, 0.3f, newpos,true);
			Invoke("DeAttach",3f);
		}
		else if (itemName == "WaxRemoverLeft")
		{
			WaxRemoverLeft.SetActive(true);
			TweenPosition.Begin(WaxRemoverLeft.gameObject,0.3f, WaxCreamLeft.transform.position,true);
			Invoke("DeAttachLeftBandage",3f);
		}
		else if (itemName == "Lices")
		{
			foreach (GameObject lice in hairLices)
			{
				lice.gameObject.GetComponent<BoxCollider>().enabled = true;
				// The progress bar stays hidden while the magnifier step runs.
				progressBar.transform.parent.gameObject.SetActive(false);
			}
			megnify.SetActive(true);
			Singleton<SoundManager>.Instance.PlayMegnifysound();
		}
		else if (itemName == "Next")
		{
			nextButton.SetActive(true);
		}
	}

	/// <summary>
	/// Tears the right strip off: the lips open for 0.7 s, the wax cream is parented to the remover
	/// so it travels with it, the facial hair disappears, and the remover moves to the detach point
	/// in 0.1 s, becoming draggable 0.3 s later.
	/// </summary>
	void DeAttach()
	{
		Singleton<SoundManager>.Instance.playWaxRemovingSound();
		Singleton<SoundManager>.Instance.PlayAhSound();
		lips.mainTexture = openLips;
		lips.MakePixelPerfect();
		Invoke("changeTheExpression",0.7f);
		WaxCreamRight.transform.parent = WaxRemoverRight.transform;
		// This local offset sits the cream on the strip after reparenting; the left side uses its
		// own offset.
		WaxCreamRight.transform.localPosition = new Vector3(12f , -10f , 0f);
		FacialHairRight.SetActive(false);
		TweenPosition.Begin(WaxRemoverRight.gameObject, 0.1f, WaxDeattachRight.transform.position, true);
		Invoke("WaxScaleActivation",0.3f);
	}
	/// <summary>
	/// Mirrors DeAttach for the left strip, which was tweened exactly onto the left cream without
	/// the 0.01 drop.
	/// </summary>
	void DeAttachLeftBandage()
	{
		Singleton<SoundManager>.Instance.playWaxRemovingSound();
		Singleton<SoundManager>.Instance.PlayAhSound();
		lips.mainTexture = openLips;
		lips.MakePixelPerfect();
		Invoke("changeTheExpression",0.7f);
		WaxCreamLeft.transform.parent = WaxRemoverLeft.transform;
		WaxCreamLeft.transform.localPosition = new Vector3( -14f, -3.9f, 0f);
		FacialHairLeft.SetActive(false);
		TweenPosition.Begin(WaxRemoverLeft.gameObject, 0.1f, WaxDeattachLeft.transform.position, true);
		Invoke("WaxLeftScaleActivation",0.3f);
	}

	/// <summary>
	/// Makes the torn strip draggable by enabling its scale tween, drag and collider, shows its
	/// hint, and slides the tray forward.
	/// </summary>
	public void WaxScaleActivation()
	{
		guesturesforbandages[0].SetActive(true);
		WaxRemoverRight.gameObject.GetComponent<TweenScale>().enabled = true;
		WaxRemoverRight.gameObject.GetComponent<UIDragObject>().enabled = true;
		WaxRemoverRight.gameObject.GetComponent<BoxCollider>().enabled = true;
		tray.gameObject.GetComponent<TweenPosition>().PlayForward();
	}
	public void WaxLeftScaleActivation()
	{
		guesturesforbandages[1].SetActive(true);
		WaxRemoverLeft.gameObject.GetComponent<TweenScale>().enabled = true;
		WaxRemoverLeft.gameObject.GetComponent<UIDragObject>().enabled = true;
		WaxRemoverLeft.gameObject.GetComponent<BoxCollider>().enabled = true;
		tray.gameObject.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// Restores the normal lips once the 0.7 s pained face after a tear is over.
	/// </summary>
	void changeTheExpression()
	{
		lips.mainTexture = normalLips;
		lips.MakePixelPerfect();
	}
	
	public void OnNextButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScreen);
	}

	/// <summary>
	/// Depth 15 sets the light panel's NGUI draw order; panels with higher depth draw on top.
	/// </summary>
	public void SetLightsDepth()
	{
		lightPanel.GetComponent<UIPanel>().depth = 15;
	}

	/// <summary>
	/// Waits 1 s after the magnifier finishes before pushing the lice scene.
	/// </summary>
	public void MegnifyFinished()
	{
		Invoke("jumpToLiceKilling",1f);
	}

	public void jumpToLiceKilling()
	{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.LiceKillingScreen);

	}

	/// <summary>
	/// Runs the same blink chain as the final screen: 0.17 s lid steps with two 2 s holds, 4.85 s
	/// in all, inside the 10 s repeat.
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
	
	void ahsound()
	{
		Singleton<SoundManager>.Instance.PlayAhSound();
	}
	
	
}
