/*
 * Runs the tweezer step, in which three brow pieces are plucked one at a time and dropped on a
 * tray that slides in and out. Touching a brow reparents it to the tweezer, turns off every brow
 * collider and changes the face expression. Touching the tray hands the brow to the tray and
 * starts Update filling the bar. Half a second later, SendTrayBack slides the tray away and hides
 * its brows. After all three brows, it also locks the tweezer, clears the GameManager flag and
 * asks an ancestor to enable the wax.
 */
using UnityEngine;

public class ApplyTweezer : MonoBehaviour
{
	public GameObject Gesture;
	Vector3 parentPosition;
	public GameObject dummyFOrParent;
	public GameObject UniBrow1;
	public GameObject UniBrow2;
	public GameObject UniBrow3;
	bool UniBrow1check;
	bool UniBrow2check;
	bool UniBrow3check;
	public GameObject tray;
	int strike;
	bool disabled;
	public UITexture lips;
	public Texture disgustLips;
	public Texture normalLips;
	public UITexture[] Blink;
	public Texture OpenLidTexture;
	public GameObject leftEye;
	public GameObject eyeForTweezer;
	bool isstarted;
	public GameObject progressBar;
	public GameObject guestures;
	/// <summary>
	/// Update reads only progressvalue1, which every grab sets to the bar value at that moment.
	/// </summary>
	float progressvalue1;
	float progressvalue2;
	float progressvalue3;
	bool isTweezerDone;
	/// <summary>
	/// Set when a brow reaches the tray, and cleared by Update once that brow's share has been
	/// added.
	/// </summary>
	bool progressCheck;
	// Use this for initialization
	void Start ()
	{
		disabled = false;
		isstarted = false;
		isTweezerDone = false;
		progressCheck = false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isTweezerDone && progressCheck) {

			// For example, a brow grabbed at 0.35 fills the bar to 0.70 in 35 frames.
			if (progressBar.GetComponent<UIProgressBar>().value < progressvalue1 + 0.35f) {
				progressBar.GetComponent<UIProgressBar>().value += 0.01f;
			} else {
				progressCheck = false ;
			}
		}
	}

	public void OnParentPressed ()
	{
		guestures.SetActive (false);
		if (!isstarted) {
			// The first press raises the GameManager flag, opens both eyelids and shows the bar
			// without resetting its value.
			Singleton<GameManager>.Instance.isPluckerApplying = true;
			Blink [0].mainTexture = OpenLidTexture;
			Blink [0].MakePixelPerfect ();
			Blink [1].mainTexture = OpenLidTexture;
			Blink [1].MakePixelPerfect ();
			isstarted = true;
			progressBar.transform.parent.gameObject.SetActive (true);
			
		}
	}

	public void OnParentReleased ()
	{
		if (!disabled) {
	
			// Unless the step is finished, a release tweens the tweezer's parent back to its rest
			// marker over 0.3 s.
			TweenPosition.Begin (transform.parent.gameObject, 0.3f, dummyFOrParent.transform.position, true);

			if (!UniBrow1check || !UniBrow2check || !UniBrow3check) {
				guestures.SetActive (true);
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "UniBrow1" || other.tag == "UniBrow2" || other.tag == "UniBrow3") {
			Singleton<SoundManager>.Instance.PlayTweazerSound();
			// Clears any pending ChangeTheExpression or SendTrayBack calls so that the timings
			// start again from this grab.
			CancelInvoke ();
			tray.gameObject.GetComponent<TweenPosition> ().PlayForward ();
			progressvalue1 = progressBar.gameObject.GetComponent<UIProgressBar>().value;
			transform.localEulerAngles = new Vector3 (0, 0, -4);
			// All brow colliders are turned off while one brow is held, so a second brow can't be
			// grabbed.
			UniBrow1.gameObject.GetComponent<BoxCollider> ().enabled = false;
			UniBrow2.gameObject.GetComponent<BoxCollider> ().enabled = false;
			UniBrow3.gameObject.GetComponent<BoxCollider> ().enabled = false;
			// Reparenting makes the brow move with the tweezer until it is handed to the tray.
			other.transform.parent = transform;
			lips.mainTexture = disgustLips;
			lips.MakePixelPerfect ();
			leftEye.SetActive (false);
			eyeForTweezer.SetActive (true);
			Invoke ("ChangeTheExpression", 1.0f);
			// The brow that was taken is read back from the tweezer's first child.
			if (transform.GetChild (0).tag == "UniBrow1") {
				progressvalue1 = progressBar.gameObject.GetComponent<UIProgressBar>().value;
				UniBrow1check = true;
			} else if (transform.GetChild (0).tag == "UniBrow2") {
				progressvalue2 = progressBar.gameObject.GetComponent<UIProgressBar>().value;
				UniBrow2check = true;
			} else if (transform.GetChild (0).tag == "UniBrow3") {
				progressvalue3 = progressBar.gameObject.GetComponent<UIProgressBar>().value;
				UniBrow3check = true;
			}
		}
		if (other.tag == "Tray") {
			progressCheck = true ;
			Vector3 newPos = new Vector3 (other.transform.position.x + 0.21f, other.transform.position.y + 0.05f, 0);
			// Only acts if the tweezer is holding a brow, which is moved over 0.3 s to a point
			// offset by 0.21 and 0.05 from the tray.
			if (transform.childCount > 0) {
				TweenPosition.Begin (transform.GetChild (0).gameObject, 0.3f, newPos, true);
				UniBrow1.gameObject.GetComponent<BoxCollider> ().enabled = true;
				UniBrow2.gameObject.GetComponent<BoxCollider> ().enabled = true;
				UniBrow3.gameObject.GetComponent<BoxCollider> ().enabled = true;
				// The dropped brow's collider stays off, so turning the other colliders back on
				// doesn't make it grabbable again.
				transform.GetChild (0).GetComponent<BoxCollider> ().enabled = false;
				transform.GetChild (0).parent = other.transform;
				transform.localEulerAngles = new Vector3 (0, 0, 0);
				Invoke ("SendTrayBack", 0.5f);
			}
		}
	}

	/// <summary>
	/// This runs 0.5 s after a brow is dropped on the tray.
	/// </summary>
	void SendTrayBack ()
	{
		if (UniBrow1check && UniBrow2check && UniBrow3check) {
			disabled = true;
			transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
			TweenPosition.Begin (transform.parent.gameObject, 0.3f, dummyFOrParent.transform.position, true);
			EmitShineParticles.Instance.EmitTheParticles ();
			progressBar.transform.parent.gameObject.SetActive(false);
			guestures.SetActive (false);
			isTweezerDone = true;
			SendMessageUpwards ("EnableNextItemFirstScene", "Wax");
			Singleton<GameManager>.Instance.isPluckerApplying = false;
		}

		// On every call, the tray slides back and every child it holds, meaning the dropped brows,
		// is hidden.
		tray.gameObject.GetComponent<TweenPosition> ().PlayReverse ();
		if (tray.transform.childCount > 0) {
			for (int i = 0; i < tray.transform.childCount; i++) {
				tray.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	void ChangeTheExpression ()
	{
		leftEye.SetActive (true);
		eyeForTweezer.SetActive (false);
		lips.mainTexture = normalLips;

	}
}
