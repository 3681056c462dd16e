/*
 * Moves a full-screen Image's alpha between clear and black over a set time, one fade at a time.
 * Start_Fade records the direction, duration and callback. Update then steps the alpha each frame
 * until the time runs out, hides the object after a fade out, and runs the callback once. Mask_On
 * jumps straight to black and stops any running fade without running its callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen black image over the canvas that fades in to black and out to clear.
/// </summary>
public class TFader_Image : MonoBehaviour
{
	private static TFader_Image FInstance;

	public static TFader_Image Instance {
		get {
			if (FInstance == null) {
				FInstance = THelper.Get_Component<TFader_Image>("Fader_Image");
			}
			return FInstance;
		}
	}

	private Image FSelf_Image;
	private Color FDefault_Color;
	private Action FAction_callback;
	private int FAction_Dir;
	private float FAction_Time0;
	private float FAction_Time1;

	void Awake()
	{
		FSelf_Image = GetComponent<Image>();
		FDefault_Color = Color.black;
	}

	void Update()
	{
		if (FAction_Time1 > 0) {
			FAction_Time1 -= Time.deltaTime;
			if (FAction_Time1 < 0) {
				FAction_Time1 = 0;
			}
			// p is the elapsed fraction. For a 2 s fade with 0.5 s left, p = 1 - 0.5 / 2 = 0.75,
			// giving alpha 0.75 when fading in or 0.25 when fading out.
			float p = 1 - (FAction_Time1 / FAction_Time0);
			FDefault_Color.a = (FAction_Dir == 1) ? p : 1 - p;
			FSelf_Image.color = FDefault_Color;

			if (FAction_Time1 == 0) {
				if (FAction_Dir == -1) {
					gameObject.SetActive(false);
				}
				// The callback is cleared before it runs, so a callback that starts a new fade
				// keeps that new fade's callback.
				Action callback = FAction_callback;
				FAction_callback = null;
				if (callback != null) {
					callback();
				}
			}
		}
	}

	//すぐに真っ黒
	public void Mask_On()
	{
		FAction_Time1 = 0;
		FDefault_Color.a = 1;
		FSelf_Image.color = FDefault_Color;
		transform.SetAsLastSibling();
		gameObject.SetActive(true);
	}

	//黒へフェード
	public void FaderIn(float _t, Action _callback)
	{
		Start_Fade(1, _t, _callback);
	}

	//黒へフェードしてからメッセージを送る
	public void FaderIn(float _t, string _message)
	{
		Start_Fade(1, _t, () => {
			gameObject.SendMessage(_message);
		});
	}

	//黒から透明へフェードして消える
	public void FaderOut(float _t, Action _callback = null)
	{
		Start_Fade(-1, _t, _callback);
	}

	private void Start_Fade(int _dir, float _t, Action _callback)
	{
		FAction_Dir = _dir;
		FAction_callback = _callback;
		FAction_Time1 = FAction_Time0 = _t;
		transform.SetAsLastSibling();
		gameObject.SetActive(true);
	}

	public void ExitGame()
	{
		Application.Quit();
	}
}
