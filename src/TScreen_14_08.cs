/*
 * Routes clicks on this view to other screens through TScreens.Instance.Open. The arrow buttons,
 * the light switch and the CCTV each open a fixed screen id, while Box chooses one of four screens
 * from the shared TGameData.Instance.Safety_Box value.
 */
using UnityEngine;

public class TScreen_14_08 : TScreen_Base {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Left_Button":
			TScreens.Instance.Open ("13");
			break;
		case "Right_Button":
			TScreens.Instance.Open ("11");
			break;
		case "Light_Switch":
			TScreens.Instance.Open ("14-07");
			break;
		case "CCTV":
			TScreens.Instance.Open ("15");
			break;
		case "Box":
			// Safety_Box values 0 to 3 map to screens 14-02 to 14-05. Any other value opens
			// nothing.
			if (TGameData.Instance.Safety_Box == 0) {
				TScreens.Instance.Open ("14-02");
			} else if (TGameData.Instance.Safety_Box == 1) {
				TScreens.Instance.Open("14-03");
			} else if (TGameData.Instance.Safety_Box == 2) {
				TScreens.Instance.Open ("14-04");
			} else if (TGameData.Instance.Safety_Box == 3) {
				TScreens.Instance.Open("14-05");
			}
			break;
		}
	}
}
