// Stand-in for the Unity player loop: the scene list, frames on a fixed simulated step, Start and Update,
// coroutines, Invoke, end-of-frame Destroy (with OnDestroy) and scene loads. The host (example/)
// registers the scenes and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation { public MonoBehaviour owner; public string method; public double at; public float repeat; }
		class Doomed { public Object target; public double at; }

		public static float FixedStep = 0.02f;
		public static TextWriter Output = Console.Out;
		public static List<(string name, Action build)> Scenes = new List<(string, Action)>();

		static List<GameObject> roots = new List<GameObject>();
		static HashSet<GameObject> kept = new HashSet<GameObject>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<Invocation> invokes = new List<Invocation>();
		static List<Doomed> doomed = new List<Doomed>();
		static List<Action> nextFrame = new List<Action>();
		static int pendingScene = -1;
		static AsyncOperation pendingLoad;
		internal static int loadedScene = -1;

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) => roots.Remove(go);
		internal static void KeepOnLoad(GameObject go) => kept.Add(go);
		internal static void Log(string line) => Output.WriteLine(line);

		// Takes an object out of the scene, as a prefab asset is: it is neither found nor updated, only copied.
		public static GameObject Prefab(GameObject go) { RemoveRoot(go); return go; }

		// Runs an action at the start of the next frame, as an SDK's callback arrives on a later frame.
		internal static void Later(Action action) => nextFrame.Add(action);

		public static IEnumerable<GameObject> All()
		{
			foreach (var root in roots.ToList())
				foreach (var go in Tree(root)) yield return go;
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToList())
				foreach (var d in Tree(child.gameObject)) yield return d;
		}

		/// <summary>
		/// With activeOnly false, inactive objects are found too, which Unity's GameObject.Find
		/// never does.
		/// </summary>
		public static GameObject Find(string name, bool activeOnly) =>
			All().FirstOrDefault(go => go.name == name && (!activeOnly || go.activeInHierarchy));

		public static string SceneName => loadedScene < 0 ? "" : Scenes[loadedScene].name;

		internal static AsyncOperation RequestLoad(int index)
		{
			pendingScene = index;
			return pendingLoad = new AsyncOperation();
		}
		internal static int SceneIndex(string name) => Scenes.FindIndex(s => s.name == name);

		public static void LoadScene(int index)
		{
			foreach (var root in roots.ToList())
				if (!kept.Contains(root)) Remove(root);
			loadedScene = index;
			Scenes[index].build();
		}

		internal static void Destroy(Object o, float t) => doomed.Add(new Doomed { target = o, at = Time.timeAsDouble + t });

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
				foreach (var c in go.components) Destroyed(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				kept.Remove(go);
			}
			else if (o is Component c && !(c is Transform))
			{
				Destroyed(c);
				c.gameObject.components.Remove(c);
			}
		}

		// A destroyed script gets OnDestroy, as in Unity.
		static void Destroyed(Component c)
		{
			(c as MonoBehaviour)?.Call("OnDestroy", null, false);
			c.destroyed = true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		// Coroutines end when their object is destroyed or goes inactive.
		internal static void StopInactiveRoutines()
		{
			foreach (var co in routines)
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitingFor)
			{
				case WaitForSeconds _: return Time.timeAsDouble >= co.wakeAt;
				case WaitForSecondsRealtime _: return Time.unscaledTimeAsDouble >= co.wakeAt;
				case AsyncOperation op: return op.isDone;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				var top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				co.waitingFor = top.Current;
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (top.Current is WaitForSeconds wait) co.wakeAt = Time.timeAsDouble + wait.seconds;
				if (top.Current is WaitForSecondsRealtime real) co.wakeAt = Time.unscaledTimeAsDouble + real.seconds;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.timeAsDouble + time, repeat = repeat });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));

		static List<MonoBehaviour> LiveScripts() =>
			All().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();

		static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		// One frame: callbacks, Start, Update, Invoke, coroutines, then Destroy and scene loads at its end.
		public static void Frame()
		{
			// Each frame moves simulated time forward by FixedStep, however long the frame really
			// takes, whereas Unity advances time by the real frame time.
			Time.Advance(FixedStep);
			var callbacks = nextFrame.ToList();
			nextFrame.Clear();
			foreach (var callback in callbacks) callback();

			var scripts = LiveScripts();
			foreach (var b in scripts)
				if (Live(b) && !b.started) { b.started = true; b.Call("Start", null, true); }
			foreach (var b in scripts)
				if (Live(b) && b.started) b.Call("Update", null, false);

			foreach (var inv in invokes.ToList())
			{
				if (!invokes.Contains(inv) || Time.timeAsDouble < inv.at) continue;
				if (!inv.owner) { invokes.Remove(inv); continue; }
				if (inv.repeat < 0) invokes.Remove(inv); else inv.at += Math.Max(inv.repeat, 1e-4);
				inv.owner.Call(inv.method, null, false);
			}

			StopInactiveRoutines();
			foreach (var co in routines.ToList())
				if (!co.done && Ready(co)) Step(co);
			routines.RemoveAll(co => co.done);

			foreach (var d in doomed.Where(d => Time.timeAsDouble >= d.at).ToList())
			{
				doomed.Remove(d);
				Remove(d.target);
			}
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				var load = pendingLoad;
				routines.RemoveAll(co => !kept.Contains(Root(co.owner.gameObject)));
				invokes.RemoveAll(i => !kept.Contains(Root(i.owner.gameObject)));
				LoadScene(index);
				load.isDone = true;
			}
		}

		static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

		public static void Run(float seconds)
		{
			for (double t = 0; t < seconds - FixedStep / 2; t += FixedStep) Frame();
		}
	}
}
