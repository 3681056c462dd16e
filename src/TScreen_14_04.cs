using UnityEngine;

/// <summary>
/// Box view while Safety_Box is 2. The fish food can be picked up from here.
/// </summary>
public class TScreen_14_04 : TScreen_Base {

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
		case "Fish_Food":
			TScreens.Instance.Get_Fish_Food();
			break;
		}
	}
}
