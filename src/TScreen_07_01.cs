/*
 * Handles taps for this screen by navigation only. Left_Button opens "08", Right_Button opens "09"
 * and Down_Button opens "04". Other item names leave the screen as it is.
 */
using UnityEngine;

public class TScreen_07_01 : TScreen_Base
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
		case "Left_Button":
			TScreens.Instance.Open("08");
			break;
		case "Right_Button":
			TScreens.Instance.Open("09");
			break;
		case "Down_Button":
			TScreens.Instance.Open("04");
			break;
		}
	}
}
