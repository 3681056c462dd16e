using UnityEngine;

/// <summary>
/// Tapping the bottle spot hands off to Smoke_Cup. There is no Down exit.
/// </summary>
public class TScreen_16_07 : TScreen_Base {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Water_Bottle_Area":
			TScreens.Instance.Smoke_Cup();
			break;
		}
	}
}
