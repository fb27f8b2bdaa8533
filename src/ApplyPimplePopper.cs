/*
 * Runs the pimple-popper step, in which the player holds the popper over four pimples, and each
 * pop raises the progress bar by a quarter. A press tilts the popper and starts the bar on first
 * use, and a release sends it back to the shelf. A trigger only counts a pop while the popper is
 * held, and each pop hides its pimple and briefly closes the lips. Update then raises the bar in
 * steps toward each pop's target. After the fourth pop, the popper returns to the shelf, emits
 * shine and asks an ancestor to enable the next item.
 */
using UnityEngine;

public class ApplyPimplePopper : MonoBehaviour
{
	
	
	public GameObject guesture;
	/// <summary>
	/// Set only between press and release, so pimples touched while the popper is not held are
	/// ignored.
	/// </summary>
	bool pressed ;
	public GameObject shelfPosition;
	/// <summary>
	/// Each flag marks one popped pimple. Update uses the flags to fill the bar, and the release
	/// handler uses them to show the hint.
	/// </summary>
	bool isPimple1;
	bool isPimple2;
	bool isPimple3;

	bool isPimple4;
	public UITexture lips;
	public Texture closedLips;
	public Texture normalLips;
	bool isstarted ;
	public GameObject progressBar;
	public GameObject guestures;
	bool isPopperDone;
	/// <summary>
	/// Each value is the bar baseline for one pimple, taken from PoppedShare when that pimple pops.
	/// </summary>
	float progressvalue1;
	float progressvalue2;
	float progressvalue3;
	float progressvalue4;
	// Use this for initialization
	void Start () {
		pressed = false;
		isPimple1 = false;
		isPimple2 = false;
		isPimple3 = false;
		isPimple4 = false;
		isPopperDone = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!isPopperDone) {
			// Each pop starts where the earlier pops' fills end (0.25 for each) and raises the bar
			// 0.01 per frame until 0.25 above that, so a pop during another's fill still adds 0.25.
			if (isPimple1 && progressBar.GetComponent<UIProgressBar> ().value < progressvalue1 + 0.25f) {
				
				// The four checks are independent, so overlapping fills stack. If pops 1 and 2 are
				// active at a value of 0.1, the bar gains 0.02 per frame until 0.25, then 0.01 per
				// frame until 0.5.
				progressBar.GetComponent<UIProgressBar> ().value += 0.01f;
			}
			if (isPimple2 && progressBar.GetComponent<UIProgressBar> ().value < progressvalue2 + 0.25f) {

				progressBar.GetComponent<UIProgressBar> ().value += 0.01f;
				
			}
			if (isPimple3 && progressBar.GetComponent<UIProgressBar> ().value < progressvalue3 + 0.25f) {

				progressBar.GetComponent<UIProgressBar> ().value += 0.01f;
				
			}
			if (isPimple4 && progressBar.GetComponent<UIProgressBar> ().value < progressvalue4 + 0.25f) {

				progressBar.GetComponent<UIProgressBar> ().value += 0.01f;
				
			}
		}
	}

	public void OnParentPress(){
		guestures.SetActive(false);
		pressed = true ;
		// The component's parent is the dragged popper, which carries the scale and rotation
		// tweens.
		transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
		transform.parent.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		if(!isstarted){
			isstarted = true ;
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0 ;
			
		}
	}
	public void OnParentRelease(){
		TweenPosition.Begin (transform.parent.gameObject, 0.3f, shelfPosition.transform.position, true);
		transform.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
		transform.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
		pressed = false ;
		// The hint comes back while at least one pimple is left.
		if(!isPimple1 || !isPimple2 || !isPimple3 || !isPimple4){
			guestures.SetActive(true);
		}

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Pimple1" && pressed) {
			Singleton<SoundManager>.Instance.PlayPopperDropSound();
			// Hiding the pimple ends its trigger, so each pimple sets its flag and baseline once.
			other.gameObject.SetActive (false);
			progressvalue1 = PoppedShare ();
			isPimple1 = true ;
			lips.mainTexture = closedLips;
			// The lips close on each pop and reopen 0.5 s later through ChangeTheExpression.
			Invoke("ChangeTheExpression",0.5f);		
			
			// This is true only on the last of the four pops, whichever pimple it is.
			if (isPimple1 && isPimple2 && isPimple3 && isPimple4) {

				TweenPosition.Begin (transform.parent.gameObject, 0.3f, shelfPosition.transform.position, true);
				transform.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				transform.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				EmitShineParticles.Instance.EmitTheParticles ();
				// This stops Update from adding anything further to the bar.
				isPopperDone = true;
				SendMessageUpwards ("EnableNextItemFirstScene","Lices");
			}
		}
		if (other.gameObject.tag == "Pimple2" && pressed) {
			Singleton<SoundManager>.Instance.PlayPopperDropSound();
			other.gameObject.SetActive (false);
			progressvalue2 = PoppedShare ();
			isPimple2 = true;
			lips.mainTexture = closedLips;
			Invoke("ChangeTheExpression",0.5f);		

			if (isPimple1 && isPimple2 && isPimple3 && isPimple4) {
			
				TweenPosition.Begin (transform.parent.gameObject, 0.3f, shelfPosition.transform.position, true);
				transform.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				transform.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				EmitShineParticles.Instance.EmitTheParticles ();
				isPopperDone = true;
				SendMessageUpwards ("EnableNextItemFirstScene","Lices");
			}
		}
		if (other.gameObject.tag == "Pimple3" && pressed) {
			Singleton<SoundManager>.Instance.PlayPopperDropSound();
			other.gameObject.SetActive (false);
			progressvalue3 = PoppedShare ();
			isPimple3 = true;
			lips.mainTexture = closedLips;
			Invoke("ChangeTheExpression",0.5f);		
			
			if (isPimple1 && isPimple2 && isPimple3 && isPimple4) {
			
				TweenPosition.Begin (transform.parent.gameObject, 0.3f, shelfPosition.transform.position, true);
				transform.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				transform.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				EmitShineParticles.Instance.EmitTheParticles ();
				isPopperDone = true;
				SendMessageUpwards ("EnableNextItemFirstScene","Lices");
			}
		}
		if (other.gameObject.tag == "Pimple4" && pressed) {
			Singleton<SoundManager>.Instance.PlayPopperDropSound();
			other.gameObject.SetActive (false);
			progressvalue4 = PoppedShare ();
			isPimple4 = true;
			lips.mainTexture = closedLips;
			Invoke("ChangeTheExpression",0.5f);		
			
			if (isPimple1 && isPimple2 && isPimple3 && isPimple4) {
			
				TweenPosition.Begin (transform.parent.gameObject, 0.3f, shelfPosition.transform.position, true);
				transform.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				transform.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				EmitShineParticles.Instance.EmitTheParticles ();
				isPopperDone = true;
				SendMessageUpwards ("EnableNextItemFirstScene","Lices");
			}
		}
	}

	// 0.25 for each pimple popped so far; read before the new pop's flag is set.
	float PoppedShare(){
		return ((isPimple1 ? 1 : 0) + (isPimple2 ? 1 : 0) + (isPimple3 ? 1 : 0) + (isPimple4 ? 1 : 0)) * 0.25f;
	}

	void ChangeTheExpression(){
		lips.mainTexture = normalLips;
	}

}
