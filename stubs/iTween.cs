// Stand-in for the iTween library: MoveTo, ScaleTo and RotateTo run as components on the object they
// move, over scaled simulated time, with the keys the game passes (position or x/y/z, scale, time,
// delay, islocal); Count counts the tweens on an object. Ease types are accepted and run linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBounce }

	string type;
	Hashtable args;
	float delay, duration, elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static int Count(GameObject target) => target.GetComponents<iTween>().Length;

	static void Launch(GameObject target, string type, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.duration = Number(args, "time", 1);
	}

	static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	/// <summary>
	/// Scale and rotation always act on local values and only moves read islocal, while iTween's
	/// RotateTo turns world angles unless islocal is set.
	/// </summary>
	bool Local => type != "move" || (args.ContainsKey("islocal") && (bool)args["islocal"]);

	Vector3 Current
	{
		get => type == "scale" ? transform.localScale : type == "rotate" ? transform.localRotation.eulerAngles : Local ? transform.localPosition : transform.position;
		set
		{
			if (type == "scale") transform.localScale = value;
			else if (type == "rotate") transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Begin()
	{
		running = true;
		foreach (var other in gameObject.GetComponents<iTween>())
			if (other != this && other.running && other.type == type) Destroy(other);
		from = Current;
		to = from;
		object whole = args[type == "move" ? "position" : type == "scale" ? "scale" : "rotation"];
		if (whole is Vector3 v) to = v;
		else if (whole != null) { float f = Convert.ToSingle(whole); to = new Vector3(f, f, f); }
		to.x = Number(args, "x", to.x);
		to.y = Number(args, "y", to.y);
		to.z = Number(args, "z", to.z);
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!running) Begin();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		Current = Vector3.Lerp(from, to, t);
		if (t >= 1) Destroy(this);
	}
}
