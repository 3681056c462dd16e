// Stand-in for Unity UI (Graphic, Image, Text, Outline, Button), UnityEvent and the EventSystem
// press: nothing is drawn; the host reads texts and presses buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> FListeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => FListeners.Add(call);
		public void Invoke()
		{
			foreach (UnityAction a in FListeners.ToArray()) a();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 40;
		// Estimated: about half the font size for each character.
		public float preferredWidth => (text ?? string.Empty).Length * fontSize * 0.55f;
	}

	public class Outline : Behaviour
	{
		public Color effectColor = Color.black;
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ColorBlock colors;
		public UnityEvent onClick { get; } = new UnityEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public static class EventSystem
	{
		// A UI press: only an active, enabled, interactable button answers it.
		public static bool Press(UI.Button button)
		{
			if (button == null || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable) return false;
			button.onClick.Invoke();
			return true;
		}
	}
}
