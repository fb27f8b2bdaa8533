/*
 * Left-side counterpart of the right-ear tool. Holding it over its progress target fades the
 * target in and fills the bar. Pressing it into the tray parks it there and locks dragging. Half a
 * second later the tray is sent back, sparkles are emitted, and the scene is asked to enable the
 * next item.
 */
using UnityEngine;

public class ApplyWaxLeft : MonoBehaviour {

	public GameObject guesture;
	public GameObject tray;
	private bool pressed;
	private bool check;
	public GameObject progressBar;
	/// <summary>
	/// This is never assigned before the first trigger, so it starts at the bool default of false.
	/// </summary>
	private bool isStarted;
	
	void Start()
	{
		
	}
	
	void OnPress (bool isPressed)
	{
		check=false;
		if (isPressed == true) 
		{
			guesture.SetActive(false);
			gameObject.GetComponent<TweenScale>().enabled = false;
			pressed=true;		
		}
		else  
		{		
			pressed=false;		
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.tag=="DummyProgressLeft" && pressed)
		{		
			if(isStarted==false)
			{
				progressBar.transform.parent.gameObject.SetActive(true);
				progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
				isStarted=true;
			}
			other.gameObject.GetComponent<UITexture>().alpha=other.gameObject.GetComponent<UITexture>().alpha+0.007f;		
			progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.007f;
			if(other.gameObject.GetComponent<UITexture>().alpha >1){
				progressBar.transform.parent.gameObject.SetActive(false);
				other.gameObject.SetActive(false);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Tray")
		{
			if(pressed == true)
			{
				// Drag and collider are turned off at once, so the tool cannot trigger the tray
				// again during the 0.5 s before SendTrayBack.
				gameObject.GetComponent<UIDragObject>().enabled=false;
				gameObject.GetComponent<BoxCollider>().enabled=false;
				gameObject.GetComponent<TweenRotation>().PlayForward();	
				Vector3 newPos = new Vector3(other.transform.position.x+0.05f,other.transform.position.y+0.07f, 0);					
				TweenPosition.Begin (gameObject, 0.3f, newPos, true);
				transform.parent = other.transform;
				Invoke("SendTrayBack",0.5f);			
			}	
		}
	}
	void SendTrayBack()
	{
		tray.gameObject.GetComponent<TweenPosition>().PlayReverse();
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItemFirstScene", "EarBud");
		// This hides the tool, which by now is a child of the tray.
		gameObject.SetActive(false);
	}
}
