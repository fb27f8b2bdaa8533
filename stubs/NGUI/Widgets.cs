// Stand-in for the NGUI interface package (not NGUI's code): the widgets the game's scripts use.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	public Texture mainTexture;
	// Not clamped: the wax step waits for it to pass 1.
	public float alpha = 1f;
	public Flip flip;
	public int width, height;

	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

public class UICenterOnChild : MonoBehaviour
{
}

/// <summary>
/// While a touch holds its object, the host's drag moves the target by the touch's movement;
/// it tells whether it moved, which it does only while enabled.
/// </summary>
public class UIDragObject : MonoBehaviour
{
	public Transform target;

	public bool OnDrag(Vector3 delta)
	{
		if (!enabled) return false;
		target.position += delta;
		return true;
	}
}

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		AudioListener.Sound(clip);
	}
}
