/*
 * Runs the cotton-bud step, in which the bud is dragged onto the right and left ear and held there
 * until each ear's texture fades out. The press and release handlers hide or show the hint
 * gestures, start the progress bar on the first press, and send the bud back to its shelf. The
 * trigger callbacks lock dragging while an ear is being cleaned and unlock it once that ear is
 * finished. The isReSetPosition flag decides whether a release sends the bud home, and the
 * progress bar is filled by both ears. When both ears are done, the bud emits shine particles,
 * hides the bar and asks an ancestor to enable the eye dropper.
 */
using UnityEngine;

public class ApplyCottonBud : MonoBehaviour
{
	public GameObject hairRight;
	public GameObject dummyPlacementRight;

	public GameObject dummyPlacementLeft;

	/// <summary>
	/// Each flag becomes true when that ear's texture has faded, and together they pick the hint to
	/// show and decide when the step ends.
	/// </summary>
	bool isEarRight;
	bool isEarLeft;
	public GameObject earBudShelfPosition;
	/// <summary>
	/// While this is true, a release sends the bud back to the shelf. Touching an ear clears it so
	/// the bud stays on the ear, and ActiveParentForLeft sets it again.
	/// </summary>
	public bool isReSetPosition;
	public UITexture lips;
	public Texture closedLips;
	public Texture normalLips;
	public GameObject particleLeft;
	public GameObject particleRight;
	public GameObject progressBar;
	/// <summary>
	/// Ensures that only the first press shows the progress bar and sets it to zero.
	/// </summary>
	bool isStarted ;
	/// <summary>
	/// Index 0 is the hint shown while the right ear is unfinished, and index 1 is the hint for the
	/// left ear.
	/// </summary>
	public GameObject[] guestures;
	
	void Start ()
	{
		isEarRight = false;
		isEarLeft = false;
		isReSetPosition = true;
		particleLeft.SetActive (false);
		particleRight.SetActive (false);
		isStarted = false;
	}

	public void OnParentPressed ()
	{
		guestures [0].SetActive(false);
		guestures [1].SetActive(false);
		if(!isStarted){
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0 ;
			isStarted = true ;
			
		}
		// The grandparent is the dragged root, and its scale tween is stopped while the bud is
		// held and turned back on when an ear is finished.
		transform.parent.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
		gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
	}

	public void OnParentReleased ()
	{
		if (isReSetPosition) {
			Vector3 newPosition = new Vector3 (earBudShelfPosition.transform.position.x, earBudShelfPosition.transform.position.y, 0);
			TweenPosition.Begin (transform.parent.parent.gameObject, 0.1f, newPosition, true);
		}
		
		// Only one hint shows at a time: the right ear's hint until that ear is done, then the
		// left ear's.
		if (!isEarRight) {
			guestures [0].SetActive (true);
		} else if (!isEarLeft) {
			guestures [1].SetActive (true);
		}
	}
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "EarRight") {

			// On touching an ear, the root's drag and collider are turned off so the bud stays put
			// during cleaning, and the root is tweened over 0.1 s onto that ear's placement
			// marker.
			Singleton<SoundManager>.Instance.PlayEarBudSound ();
			isReSetPosition = false;
			transform.parent.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
			transform.parent.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Vector3 newPosition = new Vector3 (dummyPlacementRight.transform.position.x, dummyPlacementRight.transform.position.y, 0);
			TweenPosition.Begin (transform.parent.parent.gameObject, 0.1f, newPosition, true);
			transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = true;

		
		}
		if (other.gameObject.tag == "EarLeft") {
			
			Singleton<SoundManager>.Instance.PlayEarBudSound ();
			isReSetPosition = false;
			transform.parent.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
			transform.parent.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Vector3 newPosition = new Vector3 (dummyPlacementLeft.transform.position.x, dummyPlacementLeft.transform.position.y, 0);
			TweenPosition.Begin (transform.parent.parent.gameObject, 0.1f, newPosition, true);
	
			// The left ear also gets a forward turn of the root and a vertical flip of the bud
			// texture, and both are undone when that ear finishes.
			transform.parent.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
			gameObject.GetComponent<UITexture> ().flip = UITexture.Flip.Vertically;
			transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = true;
		}

	}

	/// <summary>
	/// This runs on each physics step while the bud touches an ear. Each step takes 0.005 from the
	/// ear's alpha and adds 0.0026 to the bar. Starting from alpha 1, it takes 199 steps to drop
	/// below 0.009, which raises the bar by about 0.52.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
	
		if (other.gameObject.tag == "EarRight") {

			guestures [0].SetActive (false);
			guestures [1].SetActive (false);
			other.gameObject.GetComponent<UITexture> ().alpha -= 0.005f;
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.0026f ;
			particleRight.SetActive (true);
			lips.mainTexture = closedLips;
			// Finishing an ear stops the particles and the parent's wiggle tween, sends the bud to
			// the shelf over 0.3 s, and hides the ear object, which ends its contact with the bud.
			if (other.gameObject.GetComponent<UITexture> ().alpha < 0.009) {
				lips.mainTexture = normalLips;
				particleRight.SetActive (false);
				transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
				transform.parent.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
				TweenPosition.Begin (transform.parent.parent.gameObject, 0.3f, earBudShelfPosition.transform.position, true);
				Singleton<SoundManager>.Instance.StopInGameLoop();
				transform.parent.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				isEarRight = true;
				other.gameObject.SetActive (false);
				if (!isEarRight) {
					guestures [0].SetActive (true);
				} else if (!isEarLeft) {
					guestures [1].SetActive (true);
				}
				if (!isEarLeft) {
					// Dragging is given back after 0.3 s, the same time the return tween takes.
					Invoke ("ActiveParentForLeft", 0.3f);
				}
				if (isEarRight && isEarLeft) {
					EmitShineParticles.Instance.EmitTheParticles ();
					progressBar.transform.parent.gameObject.SetActive(false);
					Singleton<SoundManager>.Instance.StopInGameLoop();
					// Both flags being true means both ears are done, and the message asks an
					// ancestor to enable the eye dropper.
					SendMessageUpwards ("EnableNextItemFirstScene","EyeDroper");
				}
			}

		}
		if (other.gameObject.tag == "EarLeft") {

			guestures [0].SetActive (false);
			guestures [1].SetActive (false);
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.0026f ;
			other.gameObject.GetComponent<UITexture> ().alpha -= 0.005f;
			lips.mainTexture = closedLips;
			particleLeft.SetActive (true);
			if (other.gameObject.GetComponent<UITexture> ().alpha < 0.009) {
				particleLeft.SetActive (false);
				lips.mainTexture = normalLips;
				transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
				transform.parent.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
				transform.parent.parent.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				gameObject.GetComponent<UITexture> ().flip = UITexture.Flip.Nothing;
				TweenPosition.Begin (transform.parent.parent.gameObject, 0.3f, earBudShelfPosition.transform.position, true);
				transform.parent.parent.gameObject.GetComponent<TweenScale> ().enabled = true;
				Singleton<SoundManager>.Instance.StopInGameLoop();
				isEarLeft = true;
				other.gameObject.SetActive (false);
				if (!isEarRight) {
					Invoke ("ActiveParentForLeft", 0.3f);
				}
				if (isEarRight && isEarLeft) {
					EmitShineParticles.Instance.EmitTheParticles ();
					progressBar.transform.parent.gameObject.SetActive(false);
					Singleton<SoundManager>.Instance.StopInGameLoop();
					SendMessageUpwards ("EnableNextItemFirstScene","EyeDroper");
				}
			}

		}
	}

	/// <summary>
	/// Undoes the locks set in OnTriggerEnter so the bud can be dragged to the remaining ear.
	/// </summary>
	void ActiveParentForLeft ()
	{
		isReSetPosition = true;
		transform.parent.parent.gameObject.GetComponent<UIDragObject> ().enabled = true;
		transform.parent.parent.gameObject.GetComponent<BoxCollider> ().enabled = true;

	}
}
