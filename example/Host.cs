// The host's part: registers the three scenes, runs the frames and carries out a player's commands
// (tap, drag, wait, show, pref, scene).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host keeps no fields of its own: every command acts on whatever scene Engine has loaded and on
/// PlayerPrefs, and Boot is what first sets both up.
/// </summary>
public static class Host
{
	public static void Boot(string prefsFile)
	{
		// The prefs file is set before any scene is built, so the first PlayerPrefs reads made by
		// the scripts go to this file.
		PlayerPrefs.FilePath = prefsFile;
		// Clearing first means a second Boot replaces the list instead of doubling it; the order
		// of the Adds gives the indexes, so 0 is Splash.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("Splash", Scenes.Splash));
		Engine.Scenes.Add(("SelectionScene", Scenes.Selection));
		Engine.Scenes.Add(("GamePlay", Scenes.GamePlay));
		Engine.LoadScene(0);
		// LoadScene builds Splash at once, and this one Frame runs the new scripts' Start and
		// first Update, so the first command meets a started scene.
		Engine.Frame();
	}

	// The first active object of that name, else the first of that name.
	public static GameObject Named(string name) => Engine.Find(name, true) ?? Engine.Find(name, false);

	public static string Run(string line)
	{
		// Splitting on single spaces with empty entries dropped turns "  tap  play " into the two
		// words tap and play.
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// Each case checks its word count in its when clause, so "tap" alone or "scene x" falls to
		// the help text instead of failing on a missing word.
		switch (words[0])
		{
			case "tap" when words.Length == 2: return Tap(words[1]);
			case "drag" when words.Length == 3: return Drag(words[1], words[2]);
			case "wait" when words.Length == 2:
				// The invariant culture makes "1.5" parse the same on any machine, and a word that
				// is not a number throws out of Run. Engine.Run steps whole frames: 1.5 s at the
				// 0.02 s step is 75 frames.
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return "waited " + words[1] + " s";
			case "show" when words.Length == 2: return Show(words[1]);
			case "pref" when words.Length == 2: return words[1] + " = " + PlayerPrefs.GetString(words[1]);
			case "scene" when words.Length == 1: return "scene " + Engine.SceneName;
			default: return "commands: tap NAME, drag ITEM TARGET, wait SECONDS, show NAME, pref KEY, scene";
		}
	}

	/// <summary>
	/// The checks run in a fixed order (a Button on the object, active in the hierarchy,
	/// interactable), and each failure returns its own message. Only after all three pass are the
	/// listeners invoked, and one Frame then lets Start, Update and any Destroy or scene load they
	/// asked for happen before the reply.
	/// </summary>
	static string Tap(string name)
	{
		var go = Named(name);
		// A missing object gives null here, so it gets the same "no button" reply as an object
		// without a Button.
		var button = go ? go.GetComponent<Button>() : null;
		if (button == null) return "no button " + name;
		if (!go.activeInHierarchy) return name + " is not active";
		if (!button.interactable) return name + " is not interactable";
		button.onClick.Invoke();
		Engine.Frame();
		return "tapped " + name;
	}

	// Presses on the item, moves it over the target and lets go, as the item's event trigger and
	// Unity's 2D physics would: the trigger fires only for a moved item and two enabled colliders.
	static string Drag(string itemName, string targetName)
	{
		GameObject item = Named(itemName), target = Named(targetName);
		// Names whichever of the two is missing; when both are missing, the item's name is the one
		// reported.
		if (!item || !target) return "no object " + (item ? targetName : itemName);
		var drag = item.GetComponent<ItemsDrag>();
		if (drag == null || !item.activeInHierarchy) return itemName + " can't be dragged";
		// The ItemsDrag calls take a RectTransform, and this cast throws if the item's transform
		// is some other kind.
		var rect = (RectTransform)item.transform;
		var before = item.transform.position;
		drag.BeginDrag(rect);
		// Drag reads the pointer, which is placed at the target's world position plus 10 on z.
		Input.mousePosition = target.transform.position + new Vector3(0, 0, 10);
		drag.Drag(rect);
		// This is measured right after Drag and before the frame, so only the drag itself counts;
		// an item that ItemsDrag leaves in place gets no trigger.
		bool moved = item.transform.position != before;
		Engine.Frame();
		var itemCollider = item.GetComponent<Collider2D>();
		var targetCollider = target.GetComponent<Collider2D>();
		// Being moved stands in for overlapping: the item and target are taken as touching without
		// any check of their positions.
		bool touched = moved && item.activeInHierarchy && target.activeInHierarchy
			&& itemCollider != null && itemCollider.enabled && targetCollider != null && targetCollider.enabled;
		if (touched)
		{
			// Every script on the target gets the item's collider first, and then every script on
			// the item gets the target's collider.
			foreach (var script in target.GetComponents<MonoBehaviour>()) script.Call("OnTriggerEnter2D", itemCollider, true);
			foreach (var script in item.GetComponents<MonoBehaviour>()) script.Call("OnTriggerEnter2D", targetCollider, true);
		}
		// EndDrag comes after the triggers, so the trigger handlers still see the item mid-drag;
		// the last frame applies whatever EndDrag and the handlers scheduled.
		drag.EndDrag(rect);
		Engine.Frame();
		// For example "dropped 5 on 5Dollar" or "moved 5 but it touched nothing at Wallet".
		return (touched ? "dropped " : "moved ") + itemName + (touched ? " on " : " but it touched nothing at ") + targetName;
	}

	/// <summary>
	/// Builds one line from whatever UI parts the object carries. Text appears only when not empty,
	/// and the Image part appears on every object made by Scenes.N, since N adds an Image to each.
	/// Interactable is reported only for a Button that has listeners, playing only while the
	/// AudioSource plays, and children are listed by name in order.
	/// </summary>
	public static string Show(string name)
	{
		var go = Named(name);
		if (!go) return "no object " + name;
		var t = go.transform;
		var line = name + (go.activeInHierarchy ? " active" : " inactive") + " at (" + t.localPosition + ") scale (" + t.localScale + ")";
		var text = go.GetComponent<Text>();
		if (text != null && text.text.Length > 0) line += " text \"" + text.text + "\"";
		var image = go.GetComponent<Image>();
		if (image != null) line += " sprite " + (image.sprite ? image.sprite.name : "none") + " colour (" + image.color + ") fill " + Vector3.Format(image.fillAmount);
		var button = go.GetComponent<Button>();
		if (button != null && button.onClick.listeners.Count > 0) line += button.interactable ? " interactable" : " not interactable";
		var audio = go.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying) line += " playing";
		if (go.transform.childCount > 0) line += " children " + string.Join(",", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));
		return line;
	}
}
