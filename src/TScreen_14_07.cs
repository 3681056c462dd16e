using UnityEngine;

/// <summary>
/// Chamber door view with the light on. The switch turns it off and returns to 14-06.
/// </summary>
public class TScreen_14_07 : TScreen_Base {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Light_Switch":
			TScreens.Instance.PlaySound_Light_Switch();
			// The flag is cleared before 14-06 opens, so the two screens stay paired with the
			// flag.
			TGameData.Instance.Chamber_Door_Light = 0;
			TScreens.Instance.Open("14-06");
			break;
		case "Down_Button":
			TScreens.Instance.Open ("14");
			break;
		}
	}
}
