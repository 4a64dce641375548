// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// RectTransform, Behaviour, MonoBehaviour): only the members the game's scripts call, run by the
// frame loop in Engine.cs on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object o) => Destroy(o, 0f);
		public static void Destroy(Object o, float t) { if (o) Engine.Destroy(o, t); }
		public static void DontDestroyOnLoad(Object o) => Engine.KeepOnLoad(o is Component c ? c.gameObject : (GameObject)o);

		public static GameObject Instantiate(GameObject original)
		{
			var clone = original.Clone(null);
			clone.name = original.name + "(Clone)";
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			// A new object here starts with a RectTransform as its first component, and transform
			// and Clone rely on that. Unity gives a plain GameObject a Transform and adds a
			// RectTransform only for UI objects.
			Attach(new RectTransform());
			Engine.AddRoot(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public string tag { get => objectTag; set => objectTag = value; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Engine.StopInactiveRoutines();
		}

		T Attach<T>(T c) where T : Component { c.owner = this; components.Add(c); return c; }
		public T AddComponent<T>() where T : Component, new() => Attach(new T());
		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

		public T GetComponent<T>() where T : class => components.FirstOrDefault(c => !c.destroyed && c is T) as T;
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T[] GetComponents<T>() where T : class => components.Where(c => !c.destroyed).OfType<T>().ToArray();

		public static GameObject Find(string name) => Engine.Find(name, true);

		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var script in GetComponents<MonoBehaviour>())
				received |= script.Call(methodName, value, true);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name) { active = active, objectTag = objectTag };
			var t = copy.transform;
			t.localPosition = transform.localPosition;
			t.localScale = transform.localScale;
			t.localRotation = transform.localRotation;
			if (parent != null) t.SetParent(parent, false);
			foreach (var c in components.Skip(1).Where(c => !c.destroyed))
				copy.Attach(c.CloneComponent());
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(t);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() where T : class => owner.GetComponent<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName, null);
		/// <summary>
		/// The copy is shallow, so a field that points into the original hierarchy still points
		/// there after Instantiate. Unity redirects such references to the matching objects in the
		/// clone.
		/// </summary>
		internal virtual Component CloneComponent() => (Component)MemberwiseClone();
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void SetAsLastSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); } }

		public Vector3 position
		{
			// World position is only the sum of local positions up the parent chain. Unity also
			// applies each parent's rotation and scale, so results differ under a rotated or
			// scaled parent.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>
		/// relativeTo is ignored and the move is always along world axes, while Unity's Space.Self
		/// moves along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) => position += translation;

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			var world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this); else Engine.RemoveRoot(gameObject);
			parentTransform = p;
			if (p != null) p.children.Add(this); else Engine.AddRoot(gameObject);
			if (worldPositionStays) position = world;
			if (wasActive && !gameObject.activeInHierarchy) Engine.StopInactiveRoutines();
		}

		internal override Component CloneComponent() => throw new InvalidOperationException();
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax;
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal double wakeAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CloneComponent()
		{
			var copy = (MonoBehaviour)base.CloneComponent();
			copy.started = false;
			return copy;
		}

		internal MethodInfo Method(string methodName)
		{
			for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == methodName);
				if (m != null) return m;
			}
			return null;
		}

		// Calls a method by name as Unity's messages do: an argument is passed only where the method takes one,
		// and a method that returns IEnumerator is started as a coroutine.
		internal bool Call(string methodName, object value, bool startRoutine)
		{
			var m = Method(methodName);
			if (m == null) return false;
			var result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			if (startRoutine && result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Method(methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

		public static void print(object message) => Debug.Log(message);
	}
}
