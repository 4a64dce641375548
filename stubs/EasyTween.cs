// Stand-in for the EasyTween UI animation: OpenCloseObjectAnimation switches its object between shown
// and hidden, fading the object's Image alpha over half a second of unscaled simulated time, and sets
// the object inactive once it is hidden. An object starts shown.
using System;
using UnityEngine;
using UnityEngine.UI;

public class EasyTween : MonoBehaviour
{
	public float duration = 0.5f;
	bool hidden;
	float elapsed = float.MaxValue;

	public void OpenCloseObjectAnimation()
	{
		hidden = !hidden;
		elapsed = 0;
	}

	void Update()
	{
		if (elapsed > duration) return;
		elapsed += Time.unscaledDeltaTime;
		float shown = Math.Min(1, elapsed / duration);
		var image = GetComponent<Image>();
		if (image) image.color.a = hidden ? 1 - shown : shown;
		if (hidden && elapsed >= duration) gameObject.SetActive(false);
	}
}
