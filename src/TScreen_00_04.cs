/*
 * Handles taps for this screen. Door calls TScreens.Search_Door and Light_Switch opens view
 * "00-02". No other item name has an effect here.
 */
using UnityEngine;

public class TScreen_00_04 : TScreen_Base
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
			TScreens.Instance.Open("00-02");
			break;
		}
	}
}
