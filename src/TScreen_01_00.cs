/*
 * Handles taps for this screen. Clock picks up the clock item through TScreens.Get_Clock_Item,
 * Left_Button opens "11" and Right_Button opens "00". Other names are ignored.
 */
using UnityEngine;

public class TScreen_01_00 : TScreen_Base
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
		case "Clock":
			TScreens.Instance.Get_Clock_Item();
			break;

		case "Left_Button":
			TScreens.Instance.Open("11");
			break;
		case "Right_Button":
			TScreens.Instance.Open("00");
			break;
		}
	}
}
