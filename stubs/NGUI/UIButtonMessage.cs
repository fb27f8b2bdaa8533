// Stand-in for the NGUI interface package (not NGUI's code): the message a button or a tool press
// sends, for the host's scene.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger;
	// Sent where set; otherwise the button sends its own object.
	public string parameter;

	void OnClick()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send();
	}

	void Send()
	{
		target.SendMessage(functionName, parameter ?? (object)gameObject);
	}
}
