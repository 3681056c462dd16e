/*
 * Displays a message on top of its siblings for a set number of seconds, then hides it and runs
 * the optional callback. Instance and Off look the object up by name once and cache it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message shown for some seconds, then hidden.
/// </summary>
public class TMessage_Toast : MonoBehaviour
{
	private static TMessage_Toast FInstance;

	public static TMessage_Toast Instance {
		get {
			if (FInstance == null) {
				FInstance = THelper.Get_Component<TMessage_Toast>("Message_Toast");
			}
			return FInstance;
		}
	}

	public static void Off()
	{
		if (FInstance == null) {
			FInstance = THelper.Get_Component<TMessage_Toast>("Message_Toast");
			if (FInstance == null) {
				return;
			}
		}
		FInstance.gameObject.SetActive(false);
	}

	private Text Message_Text;
	private Action FCallBack;
	private float FDisplay_Time;

	void Awake()
	{
		Message_Text = THelper.GetChild_Component<Text>(gameObject, "Message_Text", true);
	}

	void Update()
	{
		if (FDisplay_Time > 0) {
			FDisplay_Time -= Time.deltaTime;
			// Hiding comes before the callback, so a callback that calls Show again leaves the
			// toast visible. A time of zero or less never counts down.
			if (FDisplay_Time <= 0) {
				FDisplay_Time = 0;
				gameObject.SetActive(false);
				if (FCallBack != null) {
					FCallBack();
				}
			}
		}
	}

	public void Show(string _message, Action _callback, float _time)
	{
		Message_Text.text = _message;
		FCallBack = _callback;
		FDisplay_Time = _time;
		transform.SetAsLastSibling();
		gameObject.SetActive(true);
	}
}
