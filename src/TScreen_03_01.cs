/*
 * Handles taps for this screen. Down_Button returns to "04" and Utility_Knife picks up the knife
 * through TScreens.Get_Utility_Knife_Item. Other names are ignored.
 */
using UnityEngine;

public class TScreen_03_01 : TScreen_Base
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
		case "Down_Button":
			TScreens.Instance.Open("04");
			break;

		case "Utility_Knife":
			TScreens.Instance.Get_Utility_Knife_Item();
			break;
		}
	}
}
