using UnityEngine;

/// <summary>
/// CCTV view. The only exit is back to room 14.
/// </summary>
public class TScreen_15_01 : TScreen_Base {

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
		}
	}
}
