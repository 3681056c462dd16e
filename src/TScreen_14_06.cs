using UnityEngine;

/// <summary>
/// Chamber door view with the light off. The switch turns it on and moves to the lit view.
/// </summary>
public class TScreen_14_06 : TScreen_Base {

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
			TScreens.Instance.Open ("14");
			break;
		case "Light_Switch":
			TScreens.Instance.PlaySound_Light_Switch();
			// The light flag is set before the lit screen 14-07 opens.
			TGameData.Instance.Chamber_Door_Light = 1;
			TScreens.Instance.Open("14-07");
			break;
		}
	}
}
