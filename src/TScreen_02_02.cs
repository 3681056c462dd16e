/*
 * Pairs a _2dxFX_Lightning component on this object with TWarning_Plane. Tapping SecurityBox turns
 * the effect on and shows the warning unless the warning is already active. Down_Button turns both
 * off and returns to "02".
 */
using UnityEngine;

public class TScreen_02_02 : TScreen_Base
{	//Field //------------------------------------
	_2dxFX_Lightning F2dxFX_Lightning;

	//Property //---------------------------------
	//Constant //---------------------------------
	//Constructor //------------------------------
	//Event-Handler //----------------------------
	void Awake() {
		F2dxFX_Lightning	= GetComponent<_2dxFX_Lightning>();
	}
	void Start() {
	}

	protected override	void Update() {
		base.Update();
	}

	//Method //-----------------------------------
	protected override	void OnClick_Item(string _name) {
		switch(_name){
		case "SecurityBox":
			if(!TWarning_Plane.Is_Active){
				F2dxFX_Lightning.enabled = true;
				TWarning_Plane.Instance.Show();
			}
			break;
		case "Down_Button":
			F2dxFX_Lightning.enabled = false;
			TWarning_Plane.Instance.Hide();
			TScreens.Instance.Open("02");
			break;
		}
	}
	public void Show()
	{
		// Show only stores a base-class callback that turns the lightning off; it displays nothing
		// itself.
		FShow_CallBack	= delegate(){
			F2dxFX_Lightning.enabled = false;
		};
	}
}
