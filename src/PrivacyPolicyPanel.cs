/*
 * Closes the privacy policy panel after a click sound when OK is pressed.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {

	// Use this for initialization
	void Start () {

	}	
	public void OnOkButtonClicked () {
	Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
	}
}
