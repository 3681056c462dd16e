/*
 * Handles taps for this screen by navigation only. Left_Button opens screen "11" and Right_Button
 * opens screen "00". Every other tapped name is ignored.
 */
using UnityEngine;

public class TScreen_01_01 : TScreen_Base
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
			TScreens.Instance.Open("11");
			break;
		case "Right_Button":
			TScreens.Instance.Open("00");
			break;
		}
	}
}
