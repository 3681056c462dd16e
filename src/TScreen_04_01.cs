/*
 * Handles taps for this screen. Down_Button turns TRemoteControl_Plane off and returns to "04".
 * LCD calls Used_Glasses when the selected item number is 7 and Show_Circle_Image otherwise. Show
 * has an empty body.
 */
using UnityEngine;

public class TScreen_04_01 : TScreen_Base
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
			TRemoteControl_Plane.Off();
			TScreens.Instance.Open("04");
			break;

		case "LCD":
			if(TGameData.Instance.Select_Item_No == 7){
				TScreens.Instance.Used_Glasses();
			}else{
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		}
	}
	public void Show()
	{
	}
}
