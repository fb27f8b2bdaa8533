/*
 * Runs a rating panel where the player taps one of the star children under starsRoot to pick a
 * score, and that many stars are drawn full. The rate button then closes the panel and opens a
 * prefilled email for one or two stars, or the store page for more. Start must run before any
 * click, because it builds the star list that Enable indexes.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {
	
	public Texture emptyStar;
	public Texture fullStar;
	
	List<GameObject> stars;
	public GameObject starsRoot;
	
	string rateUsURL = "market://details?id=com.zalvovo.android.hairyface";

	/// <summary>
	/// Starts at one, so pressing rate without tapping a star goes to the email branch.
	/// </summary>
	int currentStars = 1;
	
	// Use this for initialization
	void Start () {
		stars = new List<GameObject>();

		foreach(Transform child in starsRoot.transform)
		{
			stars.Add(child.gameObject);
		}

		currentStars = 1;
	}
	
	void DisableAll()
	{
		foreach(GameObject star in stars)
		{
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	
	void Enable(int count)
	{
		DisableAll();
		for(int i=0;i<count;i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}
	
	public void btnStarClicked(GameObject star)
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// Each star object's name must be its count; a star named "4" fills stars 0 to 3, and a
		// non-numeric name makes int.Parse throw.
		int count = int.Parse(star.gameObject.name);
		Enable(count);

		currentStars = count;
	}
	
	public void btnNotNow()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		UniversalAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu();
	}
	
	public void btnRate()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();

		if(currentStars <= 2)
		{
			UniversalAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}
		else
		{
			UniversalAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL(rateUsURL);
		}
	}

	void	SendEmail()
	{
		string email = "info@studio.example";
		string subject = MyEscapeURL("Deficiencies in Hairy Face");
		string body = MyEscapeURL("Hello! Following is what is think can improve the game Hairy Face\n");
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into '+', which a mailto link does not read as a space, so they
		// are replaced with %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
