/*
 * Runs the eye-dropper step, in which the dropper is dragged onto the right and left redness spots
 * and held there while each spot fades. Entering a spot locks dragging, tilts the dropper over the
 * spot and queues the drop sounds. Staying on a spot fades it, fills the shared progress bar and
 * shows a drop after a delay. When a spot has faded, the pending calls are cancelled and the
 * dropper goes back to the shelf. Once both spots are done, the dropper asks an ancestor to enable
 * the pimple popper.
 */
using UnityEngine;

public class ApplyEyeDroper : MonoBehaviour {

	bool isPressed;
	/// <summary>
	/// While this is true, a release tweens the dropper back to its shelf. Entering a spot clears
	/// it, and ActiveForLeft sets it again.
	/// </summary>
	public bool isReSetPosition ;
	public GameObject eyeDroperShelfPosition;
	bool isRednessRight ;
	bool isRednessLeft ;
	public UITexture lips;
	public Texture closedLips;
	public Texture normalLips;
	public GameObject drop;
	/// <summary>
	/// Ensures that only the first press shows the progress bar and sets it to zero.
	/// </summary>
	bool isStarted ;
	public GameObject progressBar;
	public GameObject[] guestures;
	// Use this for initialization
	void Start () {
		isRednessRight = false;
		isRednessLeft = false;
		drop.SetActive (false);

	}

	public void OnParentPressed(){
		guestures [0].SetActive(false);
		guestures [1].SetActive(false);
		if(!isStarted){
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0 ;
			isStarted = true ;
			
		}
		 // This component sits on the dragged dropper itself, so its own scale tween is stopped
		 // while held.
		 gameObject.GetComponent<TweenScale> ().enabled = false;
		isPressed = true;
	}
	public void OnParentReleased(){
		isPressed = false;
		if (isReSetPosition) {
			
			Vector3 newPosition = new Vector3 (eyeDroperShelfPosition.transform.position.x, eyeDroperShelfPosition.transform.position.y, 0);
			TweenPosition.Begin (gameObject, 0.1f, newPosition, true);
		}

	}
	
	void OnTriggerEnter (Collider other)
	{
		// On entering a spot, six drop sounds are queued at 0.5 s steps from 0.5 s to 3 s, and
		// dragging is turned off. The dropper then tilts forward and moves over 0.7 s to a point
		// 0.2 above the spot.
		if (other.gameObject.tag == "ReddnessRight") {
			Invoke("DropSound",0.5f);
			Invoke("DropSound",1f);
			Invoke("DropSound",1.5f);
			Invoke("DropSound",2f);
			Invoke("DropSound",2.5f);
			Invoke("DropSound",3f);
			isReSetPosition = false;

			gameObject.GetComponent<UIDragObject> ().enabled = false;
			gameObject.GetComponent<TweenRotation> ().PlayForward ();
			Vector3 newPosition = new Vector3 (other.transform.position.x, other.transform.position.y + 0.2f, 0);
			TweenPosition.Begin (gameObject, 0.7f, newPosition, true);

		}
		if (other.gameObject.tag == "ReddnessLeft") {
			Invoke("DropSound",0.5f);
			Invoke("DropSound",1f);
			Invoke("DropSound",1.5f);
			Invoke("DropSound",2f);
			Invoke("DropSound",2.5f);
			Invoke("DropSound",3f);
			isReSetPosition = false;

			gameObject.GetComponent<UIDragObject> ().enabled = false;
			gameObject.GetComponent<TweenRotation> ().PlayForward ();
			Vector3 newPosition = new Vector3 (other.transform.position.x, other.transform.position.y + 0.2f, 0);
			TweenPosition.Begin (gameObject, 0.7f, newPosition, true);
		}
	}

	/// <summary>
	/// Each physics step in contact queues another ActiveDrop for 1 s later, so the drop and closed
	/// lips appear once contact has lasted a second. The alpha falls by 0.005 and the bar rises by
	/// 0.0026 per step, which is about 199 steps from alpha 1.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "ReddnessRight") {
			Invoke("ActiveDrop",1f);
			other.gameObject.GetComponent<UITexture> ().alpha -= 0.005f;
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.0026f ;
			if (other.gameObject.GetComponent<UITexture> ().alpha < 0.009) {
				// This cancels every pending call on this component, including the remaining drop
				// sounds and the queued ActiveDrop calls, so the drop stays hidden. It comes
				// before ActiveForLeft is queued, because otherwise that call would be cancelled
				// too.
				CancelInvoke();
				drop.SetActive(false);
				lips.mainTexture = normalLips;
				isRednessRight = true;

				gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				Vector3 newPosition = new Vector3 (eyeDroperShelfPosition.transform.position.x, eyeDroperShelfPosition.transform.position.y, 0);
				TweenPosition.Begin (gameObject, 0.7f, newPosition, true);
				gameObject.GetComponent<TweenScale> ().enabled = true;
				other.gameObject.SetActive (false);
				if (!isRednessRight) {
					guestures [0].SetActive (true);
				} else if (!isRednessLeft) {
					guestures [1].SetActive (true);
				}
				if (!isRednessLeft) {
					
					// The 0.7 s delay matches the return tween, so dragging comes back once the
					// dropper is on the shelf.
					Invoke ("ActiveForLeft", 0.7f);
				}
				if (isRednessRight && isRednessLeft) {
					EmitShineParticles.Instance.EmitTheParticles ();
					progressBar.transform.parent.gameObject.SetActive(false);
					SendMessageUpwards ("EnableNextItemFirstScene","PimplePopper");
				}
			}
		
		}
		if (other.gameObject.tag == "ReddnessLeft") {
			other.gameObject.GetComponent<UITexture> ().alpha -= 0.005f;
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.0026f ;
			Invoke("ActiveDrop",1f);
			if (other.gameObject.GetComponent<UITexture> ().alpha < 0.009) {
				CancelInvoke();
				drop.SetActive(false);
				lips.mainTexture = normalLips;
				isRednessLeft = true;
				gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				Vector3 newPosition = new Vector3 (eyeDroperShelfPosition.transform.position.x, eyeDroperShelfPosition.transform.position.y, 0);
				TweenPosition.Begin (gameObject, 0.7f, newPosition, true);
				gameObject.GetComponent<TweenScale> ().enabled = true;
				other.gameObject.SetActive (false);
				if (!isRednessRight) {
					Invoke ("ActiveForLeft", 0.7f);
				} 	
				if (isRednessRight && isRednessLeft) {
					EmitShineParticles.Instance.EmitTheParticles ();
					progressBar.transform.parent.gameObject.SetActive(false);
					SendMessageUpwards ("EnableNextItemFirstScene","PimplePopper");
				}
			}
		}
	}

	/// <summary>
	/// Restores shelf return on release, along with dragging and the collider, so the dropper can
	/// be taken to the other spot.
	/// </summary>
	void ActiveForLeft ()
	{
		isReSetPosition = true;
		gameObject.GetComponent<UIDragObject> ().enabled = true;
		gameObject.GetComponent<BoxCollider> ().enabled = true;

	}

	/// <summary>
	/// This is only reached through the Invoke calls in OnTriggerStay.
	/// </summary>
	void ActiveDrop(){
		lips.mainTexture = closedLips;
		drop.SetActive(true);


	}

	public void DropSound(){
		Singleton<SoundManager>.Instance.PlayEyeDropSound();
	}
}
