/*
 * Handles taps on this screen's named items through TScreens. Door calls Search_Door, Light_Switch
 * opens "00-01", Right_Button opens "02" and Left_Button opens "01". Any other name does nothing.
 */
using UnityEngine;

public class TScreen_00_00 : TScreen_Base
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
		case "Door":
			TScreens.Instance.Search_Door();
			break;
		case "Light_Switch":
			TScreens.Instance.Open("00-01");
			break;
		case "Right_Button":
			TScreens.Instance.Open("02");
			break;
		case "Left_Button":
			TScreens.Instance.Open("01");
			break;
		}
	}
}
