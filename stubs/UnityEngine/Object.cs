// Stand-in for Unity's object model: Object (with Unity's null rule), GameObject, Component,
// Behaviour, MonoBehaviour, Transform and RectTransform, with the scene life cycle in Scene.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool FDestroyed;
		[NonSerialized] string FName = string.Empty;

		public virtual string name { get { return FName; } set { FName = value; } }

		// Unity's null rule: a destroyed object compares equal to null.
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.FDestroyed;
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : (o == null && IsNull(this));
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			if (o is GameObject go) Scene.Destroy(go);
			else if (o is Component c) Scene.DestroyComponent(c);
			else o.FDestroyed = true;
		}

		public static T Instantiate<T>(T original) where T : Object => Scene.Instantiate(original);

		/// <summary>
		/// Does nothing here, while in Unity it keeps the object alive when another scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Scene.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.FComponents)
						if (c is T t) return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> FComponents = new List<Component>();
		[NonSerialized] internal bool FActive = true;
		[NonSerialized] internal bool FAsset;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Scene.Register(this);
		}

		internal void Attach(Component c)
		{
			c.FGameObject = this;
			FComponents.Add(c);
		}

		public Transform transform => (Transform)FComponents[0];
		public GameObject gameObject => this;
		public bool activeSelf => FActive;
		public bool activeInHierarchy => FActive && !FDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Turning an object off calls nothing here, whereas Unity sends OnDisable to its
			// enabled scripts.
			if (FActive == value) return;
			FActive = value;
			if (value) Scene.WakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			if (c is RectTransform rt) {
				Transform old = transform;
				rt.Take(old);
				FComponents[0] = rt;
				rt.FGameObject = this;
				return c;
			}
			Attach(c);
			if (activeInHierarchy) Scene.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in FComponents)
				if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();

		// Calls the named method on every script of this object, as Unity's SendMessage does.
		public void SendMessage(string methodName)
		{
			foreach (Component c in FComponents.ToArray())
				if (c is MonoBehaviour) Scene.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject FGameObject;
		public GameObject gameObject => FGameObject;
		public Transform transform => FGameObject.transform;
		public override string name { get { return FGameObject.name; } set { FGameObject.name = value; } }
		public T GetComponent<T>() => FGameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			Collect(transform, list);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.FComponents)
				if (c is T x) list.Add(x);
			foreach (Transform child in t.FChildren) Collect(child, list);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator FRoutine;
		internal MonoBehaviour FOwner;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool FAwoken;
		[NonSerialized] internal bool FStarted;

		public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform FParent;
		[NonSerialized] internal List<Transform> FChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent => FParent;
		public int childCount => FChildren.Count;
		public Transform GetChild(int i) => FChildren[i];

		/// <summary>
		/// Adds up local positions only, unlike Unity, where a parent's scale and rotation also
		/// change the world position. For example, a child at (1, 0, 0) under a parent at the
		/// origin with scale 2 is at (1, 0, 0) here but at (2, 0, 0) in Unity.
		/// </summary>
		public Vector3 position {
			get { return FParent == null ? localPosition : FParent.position + localPosition; }
			set { localPosition = FParent == null ? value : value - FParent.position; }
		}

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (FParent != null) FParent.FChildren.Remove(this);
			FParent = p;
			if (p != null) p.FChildren.Add(this);
			position = world;
			if (gameObject.activeInHierarchy) Scene.WakeTree(gameObject);
		}

		public void SetAsLastSibling()
		{
			// A root transform keeps its place here, while Unity moves it to the end of the
			// scene's root objects.
			if (FParent == null) return;
			FParent.FChildren.Remove(this);
			FParent.FChildren.Add(this);
		}

		internal void Take(Transform old)
		{
			localPosition = old.localPosition;
			localScale = old.localScale;
			FParent = old.FParent;
			if (FParent != null) FParent.FChildren[FParent.FChildren.IndexOf(old)] = this;
			FChildren = old.FChildren;
			foreach (Transform c in FChildren) c.FParent = this;
		}
	}

	// A UI rectangle laid out in its parent's rectangle from anchors, anchored position and size, as
	// Unity does; world space is screen pixels (an overlay canvas).
	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 offsetMin {
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set {
				Vector2 d = value - offsetMin;
				sizeDelta = sizeDelta - d;
				anchoredPosition = anchoredPosition + Vector2.Scale(d, Vector2.one - pivot);
			}
		}
		public Vector2 offsetMax {
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set {
				Vector2 d = value - offsetMax;
				sizeDelta = sizeDelta + d;
				anchoredPosition = anchoredPosition + Vector2.Scale(d, pivot);
			}
		}

		// The rectangle in screen pixels: the parent's rectangle, or the whole screen at the root.
		internal Rect WorldRect()
		{
			Rect p = FParent is RectTransform prt ? prt.WorldRect() : new Rect(0, 0, Screen.width, Screen.height);
			float x0 = p.x + anchorMin.x * p.width + offsetMin.x;
			float y0 = p.y + anchorMin.y * p.height + offsetMin.y;
			float x1 = p.x + anchorMax.x * p.width + offsetMax.x;
			float y1 = p.y + anchorMax.y * p.height + offsetMax.y;
			return new Rect(x0, y0, x1 - x0, y1 - y0);
		}

		public Rect rect {
			get {
				Rect w = WorldRect();
				return new Rect(-pivot.x * w.width, -pivot.y * w.height, w.width, w.height);
			}
		}

		public void GetWorldCorners(Vector3[] corners)
		{
			Rect w = WorldRect();
			corners[0] = new Vector3(w.x, w.y, 0);
			corners[1] = new Vector3(w.x, w.yMax, 0);
			corners[2] = new Vector3(w.xMax, w.yMax, 0);
			corners[3] = new Vector3(w.xMax, w.y, 0);
		}
	}
}
