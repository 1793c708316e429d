// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): animation. A UITweener, once begun, moves
// its factor from 0 to 1 over `duration` seconds of frames (after `delay`), samples it into OnUpdate, and at the
// end (style Once) disables itself and runs onFinished; Loop starts over, PingPong goes back and forth. A tween
// or spring made at run time waits, disabled, until the code begins it. TweenPosition, SpringPosition (moves
// towards target until there, then disables itself) and AnimatedColor (puts its colour on the widget).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	// Eases the factor (0..1 to 0..1); none: linear.
	public Func<float, float> animationCurve;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mDelayLeft;
	int mDirection = 1;

	protected UITweener() { enabled = false; }

	public float tweenFactor { get { return mFactor; } }

	// Plays again from the start.
	public virtual void Begin() { BeginReset(duration); }

	protected void BeginReset(float duration)
	{
		this.duration = duration;
		mFactor = 0f;
		mDirection = 1;
		mDelayLeft = delay;
		enabled = true;
	}

	void Update()
	{
		float delta = Time.deltaTime;
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
		}
		mFactor += mDirection * (duration > 0f ? delta / duration : 1f);
		if (style == Style.Loop && mFactor > 1f)
		{
			mFactor -= Floor(mFactor);
		}
		else if (style == Style.PingPong && mFactor > 1f)
		{
			mFactor = 1f - (mFactor - Floor(mFactor));
			mDirection = -1;
		}
		else if (style == Style.PingPong && mFactor < 0f)
		{
			mFactor = -mFactor - Floor(-mFactor);
			mDirection = 1;
		}

		if (style == Style.Once && mFactor >= 1f)
		{
			mFactor = 1f;
			Sample(1f, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		float value = Mathf.Clamp01(factor);
		if (animationCurve != null) value = animationCurve(value);
		OnUpdate(value, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	static float Floor(float f) { return (float)Math.Floor(f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }

	// Moves go from where it is to pos over duration seconds.
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = NGUITools.AddMissingComponent<TweenPosition>(go);
		comp.from = comp.value;
		comp.to = pos;
		comp.BeginReset(duration);
		return comp;
	}
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public SpringPosition() { enabled = false; }

	void Update()
	{
		Transform t = transform;
		t.localPosition = Vector3.Lerp(t.localPosition, target, 1f - (float)Math.Exp(-strength * Time.deltaTime));
		if ((target - t.localPosition).sqrMagnitude < 0.01f)
		{
			t.localPosition = target;
			enabled = false;
		}
	}
}

public class AnimatedColor : MonoBehaviour
{
	public Color color = Color.white;

	void LateUpdate()
	{
		foreach (UIWidget w in GetComponents<UIWidget>()) w.color = color;
	}
}
