/*
 * Handles taps for this screen. Only Down_Button has an effect, and it opens screen "04".
 */
using UnityEngine;

public class TScreen_03_00 : TScreen_Base
{	//Field //------------------------------------
	//Property //---------------------------------
	//Constant //---------------------------------
	//Constructor //------------------------------
	//Event-Handler //----------------------------
	void Start() {
	}
	protected override	void Update() {
		base.Update();
	}

	//Method //-----------------------------------
	protected override	void OnClick_Item(string _name) {
		// Other item names fall through the switch without any action.
		switch(_name){
		case "Down_Button":
			TScreens.Instance.Open("04");
			break;
		}
	}
}
