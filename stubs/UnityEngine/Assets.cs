// Stand-in for Unity's assets and their renderers: sprites, textures, sprite renderers, audio and
// animation. Nothing is drawn or heard; sounds and music are logged through the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 }

	public class Texture2D : Object
	{
		public int width, height;
		internal byte[] FBytes;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		// Keeps the bytes; no image is decoded.
		public bool LoadImage(byte[] data)
		{
			FBytes = data;
			return data != null;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture == null ? "" : texture.name };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name) => new AudioClip { name = name };
	}

	// Logs what it plays: PlayOneShot as a sound, Play and Stop as music.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void PlayOneShot(AudioClip c) { if (c != null) Host.Record("sound", c.name); }
		public void Play() => Host.Record("music", clip == null ? "(no clip)" : clip.name);
		public void Stop() => Host.Record("music", "stop");
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public List<AnimationEvent> events = new List<AnimationEvent>();
	}

	// Plays its clip in game time and sends each AnimationEvent to its object when passed. As in
	// Unity, an inactive object plays nothing.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		[NonSerialized] float FTime = -1;

		public bool Play()
		{
			if (!gameObject.activeInHierarchy) return false;
			FTime = 0;
			return clip != null;
		}

		void Update()
		{
			if (FTime < 0 || clip == null) return;
			float before = FTime;
			FTime += Time.deltaTime;
			foreach (AnimationEvent e in clip.events)
				if (e.time > before - 1e-6f && e.time <= FTime) gameObject.SendMessage(e.functionName);
			if (FTime >= clip.length) FTime = -1;
		}
	}
}
