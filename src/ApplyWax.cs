/*
 * Handles the wax tool that the player drags over a right strip and a left strip, hinted in that
 * order. OnParentPress and OnParentRelease set pressed and drive the parent object's scale pulse,
 * tilt and position. While pressed, each overlapping strip fades in and feeds one shared progress
 * bar. When both strip flags are true, the tool is locked and returned to its rest point, sparkles
 * are emitted, and the scene is told to enable the next item.
 */
using UnityEngine;

public class ApplyWax : MonoBehaviour
{
	public GameObject guesture;
    private bool pressed;

    public GameObject progressBar;
    public GameObject dummyForWAx;
 
    /// <summary>
    /// Each flag is set when its strip is fully shown. Both true ends the step, and OnParentRelease
    /// reads them to choose which hint to show again.
    /// </summary>
    public bool waxStripright;
    public bool waxStripLeft;

	public GameObject WaxRemoverRight;

	/// <summary>
	/// Index 0 is the hint re-shown while the right strip is unfinished; index 1 is the hint for
	/// the left strip.
	/// </summary>
	public GameObject[] guestures;

    private bool waxStarted;
    void Start()
    {
        pressed = false;
        waxStripright = false;
        waxStripLeft = false;
        waxStarted = false;
    }
	public void OnParentPress()
	{
		guestures [0].SetActive (false);
		guestures [1].SetActive (false);

		// The bar is shown and zeroed on the first press only, so later presses continue the same
		// fill.
		if(!waxStarted) {
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
			waxStarted = true;
		}
		pressed = true;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
	}

	public void OnParentRelease()
	{
		Singleton<SoundManager>.Instance.StopInGameLoop();
		// Releasing sends the parent back to the dummyForWAx point in world space and restarts its
		// idle scale tween.
		TweenPosition.Begin(transform.parent.gameObject,0.3f, dummyForWAx.transform.position, true);
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = true;
		transform.parent.gameObject.GetComponent<TweenRotation>().PlayReverse();
		pressed = false;
		
		// Once both strips are done, neither hint comes back.
		if(!waxStripright) {
			guestures[0].SetActive(true);
		
		} else if(!waxStripLeft) {
			guestures[1].SetActive(true);
		}
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "WaxRight")
        {
            if (pressed == true)
            {
                Singleton<SoundManager>.Instance.PlayWaxSound();
                // On each pressed physics step, the strip's alpha gains 0.01 and the bar gains
                // 0.005. From alpha 0, a strip needs about 101 steps, adding about 0.505 to the
                // bar, so the two strips together take the bar to about 1.
                progressBar.gameObject.GetComponent<UIProgressBar>().value = progressBar.gameObject.GetComponent<UIProgressBar>().value + 0.005f;
                other.gameObject.GetComponent<UITexture>().alpha = other.gameObject.GetComponent<UITexture>().alpha + 0.01f;
                if (other.gameObject.GetComponent<UITexture>().alpha > 1)
                {
                    waxStripright = true;
                    // Disabling the strip's collider stops further trigger callbacks from it, so a
                    // finished strip no longer adds to the bar.
                    other.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        if (other.gameObject.tag == "WaxLeft")
        {
            if (pressed == true)
            {
                Singleton<SoundManager>.Instance.PlayWaxSound();
                other.gameObject.GetComponent<UITexture>().alpha = other.gameObject.GetComponent<UITexture>().alpha + 0.01f;
                progressBar.gameObject.GetComponent<UIProgressBar>().value = progressBar.gameObject.GetComponent<UIProgressBar>().value + 0.005f;
                if (other.gameObject.GetComponent<UITexture>().alpha > 1)
                {
                    other.gameObject.GetComponent<BoxCollider>().enabled = false;
                    waxStripLeft = true;
                }
            }
        }
        // This check runs on any trigger step once both strips are done. Turning off both this
        // object's collider and its parent's collider ends the trigger callbacks, so this block
        // does not keep repeating.
        if (true == waxStripright && true == waxStripLeft)
        {
            transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
            transform.parent.gameObject.GetComponent<TweenRotation>().PlayReverse();
            TweenPosition.Begin(transform.parent.gameObject, 0.3f, dummyForWAx.transform.position, true);
            EmitShineParticles.Instance.EmitTheParticles();
            progressBar.transform.parent.gameObject.SetActive(false);
            Singleton<SoundManager>.Instance.StopInGameLoop();
            SendMessageUpwards("EnableNextItemFirstScene", "WaxRemoverRight");
        }
    }
}
