/*
 * Runs one drag-tool step. While the tool is held over a progress target, the target fades in and
 * a shared progress bar fills. Once the tool is held into the tray, it rides the tray out and
 * tells the scene to enable the next item. The pressed flag, set from NGUI's press event, gates
 * both the fill and the tray drop.
 */
using UnityEngine;

public class ApplyWAXRight : MonoBehaviour
{

    public GameObject guesture;
    public GameObject tray;
    private bool pressed;
    public GameObject progressBar;
    private bool isStarted;

    void Start()
    {
        isStarted = false;
    }

    /// <summary>
    /// Touching the tool also stops its idle scale pulse and hides the hint; releasing only clears
    /// pressed.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (isPressed == true)
        {
            gameObject.GetComponent<TweenScale>().enabled = false;
            guesture.SetActive(false);
            pressed = true;
        }
        else
        {
            pressed = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "DummyProgressRight" && pressed)
        {
            // This runs on the first pressed overlap only: it shows the bar and zeroes it, so the
            // bar starts from empty.
            if (isStarted == false)
            {
                progressBar.transform.parent.gameObject.SetActive(true);
                progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
                isStarted = true;
            }
            // This is called on each physics step the overlap lasts and adds 0.007 to both the
            // alpha and the bar. From alpha 0, the texture passes 1 after about 143 steps.
            other.gameObject.GetComponent<UITexture>().alpha = other.gameObject.GetComponent<UITexture>().alpha + 0.007f;
            progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.007f;
            if (other.gameObject.GetComponent<UITexture>().alpha > 1)
            {
                progressBar.transform.parent.gameObject.SetActive(false);
                other.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Tray")
        {
            if (pressed == true)
            {
                gameObject.GetComponent<TweenRotation>().PlayForward();
                Vector3 newPos = new Vector3(other.transform.position.x + 0.05f, other.transform.position.y + 0.05f, 0);
                TweenPosition.Begin(gameObject, 0.3f, newPos, true);
                // Parenting the tool to the tray makes it move with the tray when SendTrayBack
                // reverses the tray's tween.
                transform.parent = other.transform;
                Invoke("SendTrayBack", 1);
            }
        }
    }
    void SendTrayBack()
    {
        tray.gameObject.GetComponent<TweenPosition>().PlayReverse();
        gameObject.GetComponent<UIDragObject>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Invoke("activeLeft", 0.5f);
        gameObject.SetActive(false);
    }
    void activeLeft()
    {
        SendMessageUpwards("EnableNextItemFirstScene", "WaxRemoverLeft");
    }
}
