/*
 * Makes a UI Text blink while flashing is on. In each Flash_Time period it stays opaque for the
 * first 80 percent, fades over the last 20 percent, then snaps back.
 */
using UnityEngine;
using UnityEngine.UI;

public class TFlash_Text : MonoBehaviour {

	Text Self_Text = null;
	public float Flash_Time = 0f;
	bool FAction_Flag = false;

	public Color color
	{
		get {
			return Self_Text.color;
		}
	}

	void Awake () {
		Self_Text = GetComponent<Text> ();
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (FAction_Flag == false)
			return;

		if (Flash_Time <= 0f)
			Flash_Time = 1f;

		// Gives the position within the period, counting from 100 down to 1. For example,
		// Flash_Time 2 and Time.time 3.9 give 195 % 100 = 95, so _div is 5 and alpha is 0.25.
		int _div = 100 - (int)(Time.time / Flash_Time * 100f) % 100;

		if (_div < 20) {
			Self_Text.color = new Color (Self_Text.color.r, Self_Text.color.g, Self_Text.color.b, _div / 20f);
		} else {
			Self_Text.color = new Color (Self_Text.color.r, Self_Text.color.g, Self_Text.color.b, 1f);
		}
	}

	public void Show(bool _flag)
	{
		FAction_Flag = _flag;

		if (FAction_Flag == false)
			Self_Text.color = new Color (Self_Text.color.r, Self_Text.color.g, Self_Text.color.b, 1f );

		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}
}
