/*
 * Handles taps for this screen. LCD calls Used_Glasses when the selected item number is 7 and
 * Show_Circle_Image otherwise. Down_Button leaves for screen "04".
 */
using UnityEngine;

public class TScreen_04_02 : TScreen_Base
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
			// On the way out, the remote-control plane is turned off and Door_Light is set to 1
			// before "04" opens.
			TGameData.Instance.Door_Light = 1;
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
}
