// The host side of the engine stand-in, for the Player and the tests: build and load a scene,
// register prefabs and assets, run frames, give input and focus, read what was logged, reset.
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Host
	{
		static List<(string kind, string text)> FEvents = new List<(string, string)>();

		public static void Record(string kind, string text)
		{
			lock (FEvents) FEvents.Add((kind, text));
		}

		// What was logged since the last call: sounds, music, ads, urls, logs, errors, quit.
		public static List<(string kind, string text)> Take()
		{
			lock (FEvents) {
				List<(string, string)> list = new List<(string, string)>(FEvents);
				FEvents.Clear();
				return list;
			}
		}

		// Makes an object an asset registered under a Resources path: it never wakes or updates and
		// is not part of the scene.
		public static void Prefab(GameObject go, string path)
		{
			MarkAsset(go);
			Resources.FAssets[path] = go;
		}
		static void MarkAsset(GameObject go)
		{
			go.FAsset = true;
			Scene.Objects.Remove(go);
			foreach (Transform t in go.transform.FChildren) MarkAsset(t.gameObject);
		}

		public static void Load() => Scene.Load();

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Scene.Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int)(seconds * 30 + 0.5f) && !Application.IsQuit; i++) Frame();
		}

		// A mouse press and release at a screen point, one frame each.
		public static void Press(Vector3 screen)
		{
			Input.mousePosition = screen;
			Input.FMouseDown = true;
			Frame();
			Input.FMouseDown = false;
			Input.FMouseUp = true;
			Frame();
			Input.FMouseUp = false;
		}

		public static void Key(KeyCode key)
		{
			Input.FKey = key;
			Frame();
			Input.FKey = KeyCode.None;
		}

		// The application loses focus and regains it.
		public static void Focus()
		{
			Scene.Focus(false);
			Scene.Focus(true);
		}

		public static IEnumerable<GameObject> Objects => Scene.Objects;

		// Destroys the scene and the registered assets; PlayerPrefs, files and game time stay.
		public static void Reset()
		{
			Scene.Reset();
			Resources.FAssets.Clear();
			Application.IsQuit = false;
			Advertisement.isInitialized = false;
			Input.mousePosition = Vector3.zero;
			Take();
		}
	}
}
