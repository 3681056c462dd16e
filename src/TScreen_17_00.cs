using UnityEngine;

/// <summary>
/// Paper scene entry. Tapping the item named "Parper" opens the mission paper.
/// </summary>
public class TScreen_17_00 : TScreen_Base {

	void Awake() {

	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Parper":
			TScreens.Instance.Display_Mission_Paper();
			break;
		}
	}
}
