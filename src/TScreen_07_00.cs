/*
 * Handles taps for this screen. Left_Button opens "04" and Right_Button opens "09". Names not
 * listed do nothing.
 */
using UnityEngine;

public class TScreen_07_00 : TScreen_Base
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
		case "GlassesBox":
			// The glasses box view depends on game state. With Glasses_Box_Item 0 it opens
			// "07-02". Otherwise, with Glasses_Item 0 it opens "07-03", and in every other case it
			// opens "07-04".
			if(TGameData.Instance.Glasses_Box_Item == 0){
				TScreens.Instance.Open("07-02");
			}else if(TGameData.Instance.Glasses_Item == 0){
				TScreens.Instance.Open("07-03");
			}else{
				TScreens.Instance.Open("07-04");
			}
			break;
		case "Left_Button":
			TScreens.Instance.Open("04");
			break;
		case "Right_Button":
			TScreens.Instance.Open("09");
			break;
		}
	}
}
