// Stand-in for the tween library the screens use: each tween moves its value from `from` to `to`
// over `duration` seconds of the engine stand-in's frames while it is enabled, and fires onFinished
// when a play reaches its end.
using System;
using UnityEngine;
using UnityEngine.Events;

public abstract class Tweener : MonoBehaviour
{
	public float duration = 1f;
	public UnityEvent onFinished = new UnityEvent();
	float factor;
	int direction = 1;

	public void PlayForward() => Play(1);
	public void PlayReverse() => Play(-1);

	// Back to the start of the current direction, without playing.
	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0f : 1f;
		Sample(factor);
	}

	public void ResetAndPlay()
	{
		direction = 1;
		ResetToBeginning();
		enabled = true;
	}

	void Play(int towards)
	{
		direction = towards;
		enabled = true;
	}

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(factor);
		if (factor == (direction > 0 ? 1f : 0f))
		{
			enabled = false;
			onFinished.Invoke();
		}
	}

	protected abstract void Sample(float factor);
}

public abstract class Tweener<T> : Tweener
{
	public T from;
	public T to;
}

public class TweenPosition : Tweener<Vector3>
{
	protected override void Sample(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : Tweener<Vector3>
{
	protected override void Sample(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

public class TweenRotation : Tweener<Vector3>
{
	protected override void Sample(float factor)
	{
		Vector3 angles = Vector3.Lerp(from, to, factor);
		transform.localRotation = Quaternion.Euler(angles.x, angles.y, angles.z);
	}
}

// Fades the SpriteRenderer on its object.
public class TweenAlpha : Tweener<float>
{
	protected override void Sample(float factor)
	{
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		if (renderer != null)
			renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, from * (1f - factor) + to * factor);
	}
}
