/*
 * Handles taps for this screen around TEscape_Plane. Door shows the plane with argument 0 unless
 * it is already active. The side buttons open "02" or "01". Unknown names do nothing.
 */
using UnityEngine;

public class TScreen_00_03 : TScreen_Base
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
			if(!TEscape_Plane.Is_Active){
				TEscape_Plane.Instance.Show(0);
			}
			break;
		case "Right_Button":
			// The plane is turned off before navigating, so it is not left active when the next
			// screen opens.
			if(TEscape_Plane.Is_Active){
				TEscape_Plane.Off();
			}
			TScreens.Instance.Open("02");
			break;
		case "Left_Button":
			if(TEscape_Plane.Is_Active){
				TEscape_Plane.Off();
			}
			TScreens.Instance.Open("01");
			break;
		}
	}
}
