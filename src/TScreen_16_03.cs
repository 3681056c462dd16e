using UnityEngine;

/// <summary>
/// Tapping the bottle hands off to Full_Water_OK. There is no way out other than that tap.
/// </summary>
public class TScreen_16_03 : TScreen_Base {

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
			TScreens.Instance.Full_Water_OK();
			break;
		}
	}
}
