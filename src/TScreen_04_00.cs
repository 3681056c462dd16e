/*
 * Routes taps on this screen to other views. Left_Button opens "02", Right_Button opens "07",
 * Venus opens "03" and TrashCan opens "08". Anything else does nothing.
 */
using UnityEngine;

public class TScreen_04_00 : TScreen_Base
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
			TScreens.Instance.Open("02");
			break;
		case "Right_Button":
			TScreens.Instance.Open("07");
			break;
		case "Venus":
			TScreens.Instance.Open("03");
			break;
		case "TrashCan":
			TScreens.Instance.Open("08");
			break;
		}
	}
}
