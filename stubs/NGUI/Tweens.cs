// Stand-in for the NGUI interface package (not NGUI's code): tweens that run on scaled time.
using UnityEngine;

/// <summary>
/// Runs from where it is towards the end (forward) or the start (reverse) and then switches itself
/// off; a PingPong tween (an idle pulse, a wobble) goes back and forth for as long as it is enabled.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public Style style;
	public float duration = 1f;
	public Vector3 from, to;
	// 0 at the start, 1 at the end.
	public float factor;
	int direction = 1;

	public Vector3 value { get { return from + (to - from) * factor; } }

	public void PlayForward()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	void Update()
	{
		factor += direction * Time.deltaTime / duration;
		if (direction > 0 ? factor >= 1f : factor <= 0f)
		{
			factor = direction > 0 ? 1f : 0f;
			if (style == Style.Once) enabled = false;
			else direction = -direction;
		}
		Apply(value);
	}

	protected virtual void Apply(Vector3 v)
	{
	}
}

public class TweenPosition : UITweener
{
	public bool worldSpace;

	protected override void Apply(Vector3 v)
	{
		if (worldSpace) transform.position = v;
		else transform.localPosition = v;
	}

	/// <summary>
	/// Moves go from where it is to position, on the tween it has or a new one.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 position, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.style = Style.Once;
		tween.duration = duration;
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = position;
		tween.factor = 0f;
		tween.PlayForward();
		return tween;
	}
}

// Euler angles.
public class TweenRotation : UITweener
{
	protected override void Apply(Vector3 v)
	{
		transform.localEulerAngles = v;
	}
}

// Transforms keep no scale here, so the tween's value is the scale.
public class TweenScale : UITweener
{
}
