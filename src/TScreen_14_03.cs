using UnityEngine;

/// <summary>
/// Box view while Safety_Box is 1. The password panel depends on whether a card is inserted.
/// </summary>
public class TScreen_14_03 : TScreen_Base {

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
		case "Password":
			// Insert_Card 0 gives the card-slot panel 14-10. Any other value gives the dial panel
			// 14-11.
			if (TGameData.Instance.Insert_Card == 0) {
				TScreens.Instance.Open ("14-10");
			} else {
				TScreens.Instance.Open("14-11");
			}
			break;
		}
	}
}
