using UnityEngine;

/// <summary>
/// The only action is adding water to the cup. There is no Down exit here.
/// </summary>
public class TScreen_16_04 : TScreen_Base {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Add_Cup_Water":
			TScreens.Instance.Add_Cup_Water();
			break;
		}
	}
}
