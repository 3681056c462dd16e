/*
 * Handles taps for this screen. Left_Button opens "00", Right_Button opens "04" and Down_Button
 * opens "17". SecurityBox is passed on to TScreens.Touch_SecurityBox. Names not listed do nothing.
 */
using UnityEngine;

public class TScreen_02_01 : TScreen_Base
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
			TScreens.Instance.Open("00");
			break;
		case "Right_Button":
			TScreens.Instance.Open("04");
			break;
		case "Down_Button":
			TScreens.Instance.Open("17");
			break;
		case "SecurityBox":
			TScreens.Instance.Touch_SecurityBox();
			break;
		}
	}
}
