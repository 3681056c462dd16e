// Stand-in for Unity's player loop: the live scene, Awake/Start/Update/OnDestroy/OnApplicationFocus
// as Unity calls them, coroutines, Instantiate with Unity's copy rule and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static bool Loaded;
		static List<Coroutine> FCoroutines = new List<Coroutine>();
		static Dictionary<(Type, string), MethodInfo> FMethods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Register(GameObject go) => Objects.Add(go);

		internal static void Reset()
		{
			foreach (GameObject go in Objects.ToArray())
				if (!go.FDestroyed && go.transform.parent == null) Destroy(go);
			Objects.Clear();
			FCoroutines.Clear();
			Loaded = false;
		}

		static MethodInfo Find(Type type, string method)
		{
			if (FMethods.TryGetValue((type, method), out MethodInfo m)) return m;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType) {
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				if (m != null) break;
			}
			return FMethods[(type, method)] = m;
		}

		// Calls a script's message method; an exception is logged and the loop goes on, as in Unity.
		internal static void Call(Component c, string method, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), method);
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				Host.Record("error", c.name + "." + method + ": " + e.InnerException);
			}
		}

		internal static void Wake(Component c)
		{
			if (!Loaded || !(c is MonoBehaviour mb) || mb.FAwoken || c.gameObject.FAsset) return;
			mb.FAwoken = true;
			Call(c, "Awake");
		}

		internal static void WakeTree(GameObject go)
		{
			if (!Loaded || !go.activeInHierarchy) return;
			foreach (Component c in go.FComponents.ToArray()) Wake(c);
			foreach (Transform t in go.transform.FChildren.ToArray())
				WakeTree(t.gameObject);
		}

		internal static void Load()
		{
			Loaded = true;
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.FComponents.ToArray()) Wake(c);
			Focus(true);
		}

		internal static void Focus(bool focus)
		{
			foreach (MonoBehaviour mb in Live().OfType<MonoBehaviour>().ToArray()) Call(mb, "OnApplicationFocus", focus);
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.FComponents)
						if (c is Behaviour b && b.enabled && (!(b is MonoBehaviour mb) || mb.FAwoken)) yield return b;
		}

		// One frame: Start for scripts not yet started, then Update, then the coroutines. Only what
		// is live when the frame begins runs in it.
		internal static void Frame()
		{
			Behaviour[] live = Live().ToArray();
			foreach (Behaviour b in live)
				if (b is MonoBehaviour mb && !mb.FStarted && b.enabled && b.gameObject.activeInHierarchy) {
					mb.FStarted = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in live)
				if (!b.FDestroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Coroutine co in FCoroutines.ToArray()) Step(co);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { FOwner = owner, FRoutine = routine };
			FCoroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.FOwner.FDestroyed || !co.FOwner.gameObject.activeInHierarchy) { FCoroutines.Remove(co); return; }
			// Only a CustomYieldInstruction holds a coroutine back; any other yielded value, a
			// nested iterator included, just resumes next frame, whereas Unity runs a yielded
			// iterator as a nested coroutine and waits for it.
			if (co.FRoutine.Current is CustomYieldInstruction y && y.keepWaiting) return;
			Advance(co);
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.FRoutine.MoveNext(); }
			catch (Exception e) { Host.Record("error", co.FOwner.name + " coroutine: " + e); more = false; }
			if (!more) FCoroutines.Remove(co);
		}

		/// <summary>
		/// Takes effect at once, while Unity's Destroy takes effect only after the current Update
		/// loop.
		/// </summary>
		internal static void Destroy(GameObject go)
		{
			foreach (Transform t in go.transform.FChildren.ToArray()) Destroy(t.gameObject);
			if (go.transform.FParent != null) go.transform.FParent.FChildren.Remove(go.transform);
			foreach (Component c in go.FComponents.ToArray()) {
				if (c is MonoBehaviour mb && mb.FAwoken) Call(c, "OnDestroy");
				c.FDestroyed = true;
			}
			go.FDestroyed = true;
			Objects.Remove(go);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.FAwoken) Call(c, "OnDestroy");
			c.FDestroyed = true;
			c.gameObject.FComponents.Remove(c);
		}

		// Copies what Unity serialises: public and [SerializeField] fields of scripts and the engine
		// components' own state; references into the copied tree point at the copies.
		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			if (Loaded) WakeTree(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.FActive = src.FActive;
			map[src] = go;
			if (src.transform is RectTransform) go.AddComponent<RectTransform>();
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.FParent = parent; parent.FChildren.Add(go.transform); }
			foreach (Component c in src.FComponents.Skip(1)) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.FChildren) CopyTree(t.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					bool owned = t.Assembly == typeof(Object).Assembly;
					if (!owned || !engine) {
						if (!(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
						// Generic fields are skipped, so a script's List<T> is not copied, whereas
						// Unity serialises and copies List<T> fields.
						if (f.FieldType.IsGenericType || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					}
					f.SetValue(to, Map(f.GetValue(from), map));
				}
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) {
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Map(n.GetValue(i), map), i);
				return n;
			}
			// Plain arrays and class values are passed by reference and stay shared with the
			// original, while Unity's copy gives the clone its own.
			return v;
		}
	}

	public class CustomYieldInstruction
	{
		/// <summary>
		/// In Unity keepWaiting is abstract and the class implements IEnumerator; here keepWaiting
		/// defaults to false.
		/// </summary>
		public virtual bool keepWaiting => false;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
