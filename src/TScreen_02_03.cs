/*
 * Handles taps for this screen. SecurityBox shows TEscape_Plane with argument 1 unless it is
 * already active. Down_Button hides the plane and returns to "02". Show has an empty body.
 */
using UnityEngine;

public class TScreen_02_03 : TScreen_Base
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
			TEscape_Plane.Instance.Hide();
			TScreens.Instance.Open("02");
			break;
		case "SecurityBox":
			if(!TEscape_Plane.Is_Active){
				TEscape_Plane.Instance.Show(1);
			}
			break;
		}
	}
	public void Show()
	{
	}
}
