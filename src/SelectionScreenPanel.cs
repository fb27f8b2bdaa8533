/*
 * Runs the character selection screen. On start it logs the screen view, resets the lice-kill
 * state in GameManager, and shows an ad after three seconds once a first session has been played.
 * Every two seconds it lights one random star in each of three star groups. Choosing a character
 * stores its number, plays a particle burst and pushes the play screen 1.5 seconds later.
 */
using UnityEngine;


public class SelectionScreenPanel : BasePanel 
{
	public GameObject gridOFCharacters;
	
	public GameObject[] stars;
	public GameObject[] starsForSecond;
	public GameObject[] starsForThird;

	// Use this for initialization
	void Start () 
	{
		UniversalAnalytics.LogScreenView("Selection Screen");
		
		if(AdsManager.firstSessionPlayed == true)
		{
			Invoke("ShowAd", 3);
		}
		
		Singleton<GameManager>.Instance.isLiceKilled = false;
		Singleton<GameManager>.Instance.licekillednumber =0;
		
		InvokeRepeating("ActiveStars",0.1f, 2f);
		InvokeRepeating("StarsSecondCharac",0.1f, 2f);
		InvokeRepeating("StarsThirdCharac",0.1f, 2f);
	}
	
	void ShowAd()
	{
		AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
	}
	void ActiveStars()
	{

		for(int i=0;i<stars.Length;i++)
		{
			stars[i].SetActive(false);
		}
		// With int bounds Random.Range excludes the maximum, so the index is 0 to 5 and each star
		// array needs at least six entries.
		int randomStar = Random.Range(0,6);

		stars[randomStar].SetActive(true);
		
	}


	void StarsSecondCharac()
	{

		for(int i=0;i<starsForSecond.Length;i++)
		{
			starsForSecond[i].SetActive(false);
		}
		int randomStar = Random.Range(0,6);

		starsForSecond[randomStar].SetActive(true);
		
	}
	void StarsThirdCharac()
	{
		
		for(int i=0;i<starsForThird.Length;i++)
		{
			starsForThird[i].SetActive(false);
		}
		int randomStar = Random.Range(0,6);

		starsForThird[randomStar].SetActive(true);
		
	}



	
	public void OnCharacterSelection(string characterName)
	{
		// The button passes the character's number as text, which must parse as an int.
		int characterNumber = int.Parse(characterName);
		
		Singleton<GameManager>.Instance.CharacterNumber = characterNumber;
		
	
		EmitSelectionParticle.Instance.EmitTheParticles();
		Invoke("SwitchPanel", 1.5f);
	}
	
	public void SwitchPanel(){
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PlayScreen);
	}

	public void ActiveCenterOnChild()
	{
		gridOFCharacters.GetComponent<UICenterOnChild>().enabled = true;
	}
	}
