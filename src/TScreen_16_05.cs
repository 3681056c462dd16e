using UnityEngine;

/// <summary>
/// Equipment view with only the mug spot active. Down returns to room 09.
/// </summary>
public class TScreen_16_05 : TScreen_Base {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Down_Button":
			TScreens.Instance.Open ("09");
			break;
		case "Mug_Cup_Area":
			TScreens.Instance.Put_Mug_Cup();
			break;
		}
	}
}
