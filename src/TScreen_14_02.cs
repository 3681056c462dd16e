using UnityEngine;

/// <summary>
/// Close view of the box while Safety_Box is 0. Tapping the box hands off to Cut_Safety_Box.
/// </summary>
public class TScreen_14_02 : TScreen_Base {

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
		case "Box":
			TScreens.Instance.Cut_Safety_Box ();
			break;
		}
	}
}
