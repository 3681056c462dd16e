// Stand-in for Unity's runtime services: Time, Input, Screen, Camera, 2D physics ray hits,
// Resources, PlayerPrefs, Application, SystemInfo and Debug, as the game and its host call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 1/30 s, while Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 30f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool FMouseDown, FMouseUp;
		internal static KeyCode FKey;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && FMouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && FMouseUp;
		public static bool GetKeyDown(KeyCode key) => key == FKey;
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080 by 1920 here, while Unity reports the real window size.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	// An orthographic camera: 100 screen pixels make one world unit, the screen centre looks at the
	// camera's position.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Any Camera in the scene, while Unity gives the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) / 100f, c.y + (p.y - Screen.height / 2f) / 100f, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * 100f + Screen.width / 2f, (w.y - c.y) * 100f + Screen.height / 2f, 0);
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Holds(Vector2 p) => false;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override bool Holds(Vector2 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Only the ray's origin is tested, and the first hit in scene order wins; Unity tests
		/// along the ray and returns the closest hit.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			foreach (GameObject go in Scene.Objects)
				if (go.activeInHierarchy)
					foreach (Collider2D c in go.FComponents.OfType<Collider2D>())
						if (c.enabled && c.Holds(ray.origin)) return new RaycastHit2D { collider = c };
			return new RaycastHit2D();
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text => Encoding.UTF8.GetString(bytes);
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> FAssets = new Dictionary<string, Object>();

		// A TextAsset from the file Resources/<path>.* beside the assemblies, else an asset the host
		// registered under that path.
		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset)) {
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				return file == null ? null : new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
			}
			if (!FAssets.TryGetValue(path, out Object asset)) return null;
			if (type.IsInstanceOfType(asset)) return asset;
			return asset is GameObject go ? go.FComponents.FirstOrDefault(type.IsInstanceOfType) : null;
		}

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Scene.Objects) {
				if (type.IsInstanceOfType(go)) found.Add(go);
				found.AddRange(go.FComponents.Where(type.IsInstanceOfType));
			}
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so nothing outlives the process, unlike Unity, which writes
		/// PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> FPrefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => FPrefs.ContainsKey(key);
		public static int GetInt(string key, int def = 0) => FPrefs.TryGetValue(key, out object v) && v is int i ? i : def;
		public static void SetInt(string key, int value) => FPrefs[key] = value;
		public static string GetString(string key, string def = "") => FPrefs.TryGetValue(key, out object v) && v is string s ? s : def;
		public static void SetString(string key, string value) => FPrefs[key] = value;
		public static void DeleteAll() => FPrefs.Clear();
	}

	public enum SystemLanguage { English, ChineseSimplified, ChineseTraditional, Japanese, Unknown }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string temporaryCachePath = Path.Combine(Path.GetTempPath(), "EscapeRoom");
		public static bool IsQuit { get; internal set; }

		public static void OpenURL(string url) => Host.Record("url", url);

		/// <summary>
		/// Only records the call, while Unity's Quit closes the player.
		/// </summary>
		public static void Quit()
		{
			IsQuit = true;
			Host.Record("quit", "Application.Quit");
		}
	}

	public static class SystemInfo
	{
		// Stable on one machine: a hash of the machine id, or of the host name where there is none.
		public static string deviceUniqueIdentifier {
			get {
				string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Record("log", message == null ? "Null" : message.ToString());
	}
}
