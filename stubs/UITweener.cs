// Stand-in for the UITweener tweens (TweenPosition, TweenScale): a component that, while enabled, moves
// or scales its object from `from` to `to` over `duration` seconds of unscaled simulated time, once or
// ping-pong, and switches itself off when a single run ends.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BounceIn }
	public enum Style { Once, Loop, PingPong }

	public float duration = 1;
	public Method method;
	public Style style;
	float elapsed;

	protected abstract void Apply(float factor);

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		float cycles = duration <= 0 ? 1 : elapsed / duration;
		if (style == Style.Once)
		{
			Apply(Math.Min(1, cycles));
			if (cycles >= 1) enabled = false;
		}
		else
		{
			float phase = cycles % 1;
			Apply(style == Style.PingPong && ((int)cycles) % 2 == 1 ? 1 - phase : phase);
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}
