// Stand-in for the NGUI widget kit: panels, labels, sprites and the alpha and position tweens. It is
// not the kit: nothing is drawn; a widget is shown while it is enabled and its panels have alpha.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	float fill = 1f;

	public float fillAmount
	{
		get { return fill; }
		set { fill = Math.Clamp(value, 0f, 1f); }
	}
}

/// <summary>
/// Runs a value from its start (factor 0) to its end (factor 1), or back, over duration seconds,
/// one frame at a time; onFinished is called when it gets there.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	public Action onFinished;
	float direction;

	public void PlayForward()
	{
		direction = 1f;
	}

	public void PlayReverse()
	{
		direction = -1f;
	}

	/// <summary>
	/// Puts the value back at its start.
	/// </summary>
	public void ResetToBeginning()
	{
		direction = 0f;
		tweenFactor = 0f;
		Sample(0f);
	}

	void Update()
	{
		if (direction == 0f)
		{
			return;
		}
		tweenFactor = Math.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(tweenFactor);
		if (tweenFactor == (direction > 0f ? 1f : 0f))
		{
			direction = 0f;
			onFinished?.Invoke();
		}
	}

	protected abstract void Sample(float factor);
}

/// <summary>
/// Tweens the alpha of the panel on its object.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		GetComponent<UIPanel>().alpha = from + (to - from) * factor;
	}
}

/// <summary>
/// Tweens its object's local position.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
