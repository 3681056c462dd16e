/*
 * Drives a selector of four rows with three buttons each, where a round marker per row jumps to
 * the pressed button and Button_State_ary keeps the chosen column. Awake binds the buttons and
 * markers by child name. Show queues a reset to the middle column. Each new selection starts a 3
 * second blink of Insert_Card in Update, and the blink ends with the card shown steadily. No
 * combination is checked here. Clicking Card hands off to TScreens.Instance.Insert_Card.
 */
using UnityEngine;
using UnityEngine.UI;

public class TScreen_14_10 : TScreen_Base {
	/// <summary>
	/// Indexed [row, column] and filled from children named "Button_" + row + column, so
	/// Button_ary[2, 1] is the child "Button_21".
	/// </summary>
	GameObject[,]		Button_ary = new GameObject[4, 3];
	GameObject[]		Round_ary = new GameObject[4];
	GameObject			Insert_Card;
	/// <summary>
	/// Holds the selected column (0 to 2) for each row. It is used as the second index into
	/// Button_ary.
	/// </summary>
	int[]				Button_State_ary = new int[4];
	/// <summary>
	/// Seconds left of the Insert_Card blink. A value of 0 means no blink is running.
	/// </summary>
	float				FDisplay_Time = 0.0f;

	void Awake() {
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 3; j++) {
				Button_ary [i, j] = THelper.GetChild_GameObject (gameObject, "Button_" + i + j, true);
			}
			Round_ary [i] = THelper.GetChild_GameObject (gameObject, "Round" + i, true);
		}

		Insert_Card = THelper.GetChild_GameObject (gameObject, "Insert_Card", true);
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();
		
		if (FDisplay_Time > 0) {
			FDisplay_Time -= Time.deltaTime;
			// The clamp makes the zero test below fire at the end of the blink. For example, 0.05
			// s left minus a 0.1 s frame gives -0.05, which becomes 0, so Display_Insert_Card
			// runs.
			if (FDisplay_Time < 0) {
				FDisplay_Time = 0;
			}
			
			// Gives hundredths of a second within the current second, from 0 to 99. For example,
			// Time.time 12.345 gives 1234 % 100 = 34. The card is visible only above 20, so it
			// hides for about the first fifth of each second.
			int iFrame = ((int)(Time.time * 100)) % 100;
			Insert_Card.gameObject.SetActive(iFrame > 20);
			
			if (FDisplay_Time == 0) {
				Display_Insert_Card();
			}
		}
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Down_Button":
			TScreens.Instance.Open ("14");
			break;
		// Each Button_rc case follows one rule. If row r is not already on column c, it restarts
		// the 3 s blink, moves that row's marker, records c and plays a click. Pressing the button
		// that is already selected plays the error sound and shows the circle image instead.
		case "Button_00":
			if (Button_State_ary[0] != 0) {
				FDisplay_Time = 3;
				Round_ary[0].transform.position = Button_ary[0, 0].transform.position;
				Button_State_ary[0] = 0;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_01":
			if (Button_State_ary[0] != 1) {
				FDisplay_Time = 3;
				Round_ary[0].transform.position = Button_ary[0, 1].transform.position;
				Button_State_ary[0] = 1;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_02":
			if (Button_State_ary[0] != 2) {
				FDisplay_Time = 3;
				Round_ary[0].transform.position = Button_ary[0, 2].transform.position;
				Button_State_ary[0] = 2;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_10":
			if (Button_State_ary[1] != 0) {
				FDisplay_Time = 3;
				Round_ary[1].transform.position = Button_ary[1, 0].transform.position;
				Button_State_ary[1] = 0;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_11":
			if (Button_State_ary[1] != 1) {
				FDisplay_Time = 3;
				Round_ary[1].transform.position = Button_ary[1, 1].transform.position;
				Button_State_ary[1] = 1;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_12":
			if (Button_State_ary[1] != 2) {
				FDisplay_Time = 3;
				Round_ary[1].transform.position = Button_ary[1, 2].transform.position;
				Button_State_ary[1] = 2;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_20":
			if (Button_State_ary[2] != 0) {
				FDisplay_Time = 3;
				Round_ary[2].transform.position = Button_ary[2, 0].transform.position;
				Button_State_ary[2] = 0;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_21":
			if (Button_State_ary[2] != 1) {
				FDisplay_Time = 3;
				Round_ary[2].transform.position = Button_ary[2, 1].transform.position;
				Button_State_ary[2] = 1;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_22":
			if (Button_State_ary[2] != 2) {
				FDisplay_Time = 3;
				Round_ary[2].transform.position = Button_ary[2, 2].transform.position;
				Button_State_ary[2] = 2;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_30":
			if (Button_State_ary[3] != 0) {
				FDisplay_Time = 3;
				Round_ary[3].transform.position = Button_ary[3, 0].transform.position;
				Button_State_ary[3] = 0;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_31":
			if (Button_State_ary[3] != 1) {
				FDisplay_Time = 3;
				Round_ary[3].transform.position = Button_ary[3, 1].transform.position;
				Button_State_ary[3] = 1;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Button_32":
			if (Button_State_ary[3] != 2) {
				FDisplay_Time = 3;
				Round_ary[3].transform.position = Button_ary[3, 2].transform.position;
				Button_State_ary[3] = 2;
				TScreens.Instance.PlaySound_Click_Switch();
			} else {
				TScreens.Instance.PlaySound_Error();
				TScreens.Instance.Show_Circle_Image();
			}
			break;
		case "Card":
			TScreens.Instance.Insert_Card();
			break;
		}
	}

	/// <summary>
	/// Show does not reset anything itself. It stores the reset as FShow_CallBack on TScreen_Base,
	/// which decides when to run it.
	/// </summary>
	public void Show() {
		FShow_CallBack = delegate {
			Button_State_ary[0] = Button_State_ary[1] = Button_State_ary[2] = Button_State_ary[3] = 1;

			for (int i = 0; i < 4; i++) {
				// After the reset every state is 1, so each marker lands on Button_ary[i, 1], the
				// middle of its three buttons.
				Round_ary[i].transform.position = Button_ary[i, Button_State_ary[i]].transform.position;
			}

			Display_Insert_Card();
			// Zeroing the timer keeps Update out of its blink branch, so Insert_Card stays
			// steadily visible after a reset.
			FDisplay_Time = 0;
		};
	}

	void Display_Insert_Card() {
		Insert_Card.SetActive (true);
	}
}
