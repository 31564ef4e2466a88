// Stand-in for NGUI's tweens: a factor that moves over a duration while enabled and applies from→to.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction = 1;

	public void PlayForward()
	{
		Play(1);
	}

	public void PlayReverse()
	{
		Play(-1);
	}

	void Play(int towards)
	{
		direction = towards;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Apply(factor);
	}

	/// <summary>
	/// Unlike NGUI's UITweener, there is no delay, curve, loop style or finished callback.
	/// </summary>
	void Update()
	{
		factor = System.Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0))
			enabled = false;
	}

	protected abstract void Apply(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1);
	public Vector3 to = new Vector3(1, 1, 1);

	protected override void Apply(float f)
	{
		transform.localScale = from + (to - from) * f;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float f)
	{
		transform.localPosition = from + (to - from) * f;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 0;
	public float value = 1;

	protected override void Apply(float f)
	{
		// Unlike NGUI's TweenAlpha, this sets no alpha on any widget.
		value = from + (to - from) * f;
	}
}
