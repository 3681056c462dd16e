/*
 * Runs a four-row, three-button combination selector that unlocks the safety box. Each valid press
 * moves that row's marker, restarts a 3 second blink and calls Check_Accessed, which compares all
 * rows against one fixed combination. FDisplay_State switches the screen from Ready (0) to
 * Accessed (1). Update blinks the current label while time remains. Once Accessed and the time
 * reaches zero, Update calls TScreens.Instance.Open_Safety_Box. After access, button presses and
 * Down_Button are refused.
 */
using UnityEngine;
using UnityEngine.UI;

public class TScreen_14_11 : TScreen_Base {
	GameObject[,]		Button_ary = new GameObject[4, 3];
	GameObject[]		Round_ary = new GameObject[4];
	GameObject			Ready;
	GameObject			Accessed;
	/// <summary>
	/// Holds the selected column (0 to 2) per row, used as the second index into Button_ary.
	/// </summary>
	int[]				Button_State_ary = new int[4];
	/// <summary>
	/// Seconds left of the label blink. Show, every valid press and a successful match each set it
	/// to 3.
	/// </summary>
	float				FDisplay_Time = 0.0f;
	/// <summary>
	/// Set by Display_Ready to 0 and by Display_Accessed to 1. It starts at 0 by default, so
	/// buttons work even before any Display call.
	/// </summary>
	int					FDisplay_State;

	void Awake() {
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 3; j++) {
				Button_ary [i, j] = THelper.GetChild_GameObject (gameObject, "Button_" + i + j, true);
			}
			Round_ary [i] = THelper.GetChild_GameObject (gameObject, "Round" + i, true);
		}

		Accessed = THelper.GetChild_GameObject (gameObject, "Accessed", true);
		Ready = THelper.GetChild_GameObject (gameObject, "Ready", true);
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();
		
		if (FDisplay_Time > 0) {
			FDisplay_Time -= Time.deltaTime;
			// Clamping to exactly 0 lets the zero tests below switch a label from blinking to
			// steady.
			if (FDisplay_Time < 0) {
				FDisplay_Time = 0;
			}
		}

		// Gives hundredths of a second within the current second (0 to 99). A blinking label is
		// shown only when this is above 20.
		int iFrame = ((int)(Time.time * 100)) % 100;
		if (FDisplay_State == 0) {
			if (FDisplay_Time == 0) {
				Ready.gameObject.SetActive(true);
			} else {
				Ready.gameObject.SetActive(iFrame > 20);
			}
		} else if (FDisplay_State == 1) {
			// On every frame where the state is 1 and time is 0, Accessed is shown steadily and
			// Open_Safety_Box is called.
			if (FDisplay_Time == 0) {
				Accessed.gameObject.SetActive(true);
				TScreens.Instance.Open_Safety_Box();
			} else {
				Accessed.gameObject.SetActive(iFrame > 20);
			}
		}
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Down_Button":
			// Leaving is allowed only in the Ready state, so after access the screen cannot be
			// exited this way.
			if (FDisplay_State == 0) {
				TScreens.Instance.Open ("14");
			}
			break;
		case "Button_00":
			// Every button case also requires the Ready state, so after access each press gets the
			// error sound and circle image. FDisplay_Time is set before Check_Accessed, which sets
			// it to 3 again on a match.
			if (Button_State_ary[0] != 0 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[0].transform.position = Button_ary[0, 0].transform.position;
				Button_State_ary[0] = 0;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_01":
			if (Button_State_ary[0] != 1 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[0].transform.position = Button_ary[0, 1].transform.position;
				Button_State_ary[0] = 1;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_02":
			if (Button_State_ary[0] != 2 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[0].transform.position = Button_ary[0, 2].transform.position;
				Button_State_ary[0] = 2;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_10":
			if (Button_State_ary[1] != 0 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[1].transform.position = Button_ary[1, 0].transform.position;
				Button_State_ary[1] = 0;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_11":
			if (Button_State_ary[1] != 1 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[1].transform.position = Button_ary[1, 1].transform.position;
				Button_State_ary[1] = 1;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_12":
			if (Button_State_ary[1] != 2 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[1].transform.position = Button_ary[1, 2].transform.position;
				Button_State_ary[1] = 2;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_20":
			if (Button_State_ary[2] != 0 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[2].transform.position = Button_ary[2, 0].transform.position;
				Button_State_ary[2] = 0;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_21":
			if (Button_State_ary[2] != 1 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[2].transform.position = Button_ary[2, 1].transform.position;
				Button_State_ary[2] = 1;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_22":
			if (Button_State_ary[2] != 2 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[2].transform.position = Button_ary[2, 2].transform.position;
				Button_State_ary[2] = 2;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_30":
			if (Button_State_ary[3] != 0 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[3].transform.position = Button_ary[3, 0].transform.position;
				Button_State_ary[3] = 0;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_31":
			if (Button_State_ary[3] != 1 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[3].transform.position = Button_ary[3, 1].transform.position;
				Button_State_ary[3] = 1;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_32":
			if (Button_State_ary[3] != 2 && FDisplay_State == 0) {
				FDisplay_Time = 3;
				TScreens.Instance.PlaySound_Click_Switch();
				Round_ary[3].transform.position = Button_ary[3, 2].transform.position;
				Button_State_ary[3] = 2;
				Check_Accessed();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		}
	}

	/// <summary>
	/// The queued reset puts every row on column 1 and calls Display_Ready. Because Display_Ready
	/// sets FDisplay_State to 0, showing the screen again after access returns it to Ready with a 3
	/// s blink.
	/// </summary>
	public void Show() {
		FShow_CallBack = delegate {
			Button_State_ary[0] = Button_State_ary[1] = Button_State_ary[2] = Button_State_ary[3] = 1;

			for (int i = 0; i < 4; i++) {
				Round_ary[i].transform.position = Button_ary[i, Button_State_ary[i]].transform.position;
			}
			
			Display_Ready();
			FDisplay_Time = 3;
		};
	}

	void Display_Ready() {
		FDisplay_State = 0;
		
		Ready.SetActive (true);
		Accessed.SetActive (false);
	}

	void Display_Accessed() {
		FDisplay_State = 1;
		
		Ready.SetActive (false);
		Accessed.SetActive (true);
	}

	/// <summary>
	/// The combination is row 0 on column 0, row 1 on column 1, row 2 on column 0 and row 3 on
	/// column 2. It is tested only after a valid press, never at reset, and the reset value 1,1,1,1
	/// does not match. For example, from the reset, pressing Button_00, then Button_20, then
	/// Button_32 matches on the last press.
	/// </summary>
	void Check_Accessed() {
		if (Button_State_ary [0] == 0 && 
		    Button_State_ary [1] == 1 &&
		    Button_State_ary [2] == 0 &&
		    Button_State_ary [3] == 2) {

			TScreens.Instance.PlaySound_Accessed();

			FDisplay_Time = 3;

			Display_Accessed();
		}
	}
}
