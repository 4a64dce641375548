// Stand-in for Unity's UI (UnityEngine.UI): Image, Text and Button with the members the game's scripts
// call. Nothing is drawn; the host reads their state.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
		float fadeFrom, fadeTo, fadeTime, fadeElapsed;

		/// <summary>
		/// ignoreTimeScale is ignored: the fade always uses unscaled time, while Unity with false
		/// uses scaled time.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = color.a;
			fadeTo = alpha;
			fadeTime = duration;
			fadeElapsed = 0;
			if (duration <= 0) color.a = alpha;
		}

		void Update()
		{
			if (fadeElapsed >= fadeTime) return;
			fadeElapsed += Time.unscaledDeltaTime;
			color.a = fadeFrom + (fadeTo - fadeFrom) * Math.Min(1, fadeElapsed / fadeTime);
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			internal List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		internal override Component CloneComponent()
		{
			var copy = (Button)base.CloneComponent();
			copy.onClick = new ButtonClickedEvent();
			return copy;
		}
	}
}
