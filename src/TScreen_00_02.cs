/*
 * Handles taps for this screen. Light_Switch toggles the door light through
 * TScreens.Switch_Door_Light, and Down_Button returns to screen "00". Other item names are
 * ignored.
 */
using UnityEngine;

public class TScreen_00_02 : TScreen_Base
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
		switch(_name){
		case "Light_Switch":
			TScreens.Instance.Switch_Door_Light();
			break;

		case "Down_Button":
			TScreens.Instance.Open("00");
			break;
		}
	}
}
