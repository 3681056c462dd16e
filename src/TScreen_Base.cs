/*
 * Turns mouse presses on 2D colliders into item clicks for derived screens, but only while no
 * info, message or congratulations window is active. A press raycasts and stores the hit, moving
 * the click highlight onto listed button colliders or showing the circle image on empty space. A
 * release counts only when it hits the same collider, then passes its name to OnClick_Item.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class TScreen_Base : MonoBehaviour {
	/// <summary>
	/// Set by derived screens; it runs once on the next unblocked Update and is then cleared.
	/// </summary>
	protected System.Action FShow_CallBack;
	RaycastHit2D FRayHit;

	//at the start of the level

	void Start() {
	}
	
	//Each frame
	
	protected virtual void Update() {
		if( !TItem_Info_Plane.Is_Active && !TMessage_Window.Is_Active && !TCongratulations_Plane.Is_Active ) {
			if (Input.GetMouseButtonDown(0)) {
				FRayHit = Physics2D.GetRayIntersection (Camera.main.ScreenPointToRay (Input.mousePosition));
				if (FRayHit.collider != null) {
					if (FRayHit.collider.name == "Right_Button" || FRayHit.collider.name == "Left_Button" || FRayHit.collider.name == "Down_Button" || FRayHit.collider.name == "Num_0_Button"
						|| FRayHit.collider.name == "Num_1_Button" || FRayHit.collider.name == "Num_2_Button" || FRayHit.collider.name == "Num_3_Button" || FRayHit.collider.name == "Num_4_Button"
						|| FRayHit.collider.name == "Num_5_Button" || FRayHit.collider.name == "Num_6_Button" || FRayHit.collider.name == "Num_7_Button" || FRayHit.collider.name == "Num_8_Button" 
						|| FRayHit.collider.name == "Num_9_Button" || FRayHit.collider.name == "Enter_Button") {
						TScreens.Instance.Button_Click_Spr.transform.position = FRayHit.collider.transform.position;
						TScreens.Instance.Button_Click_Spr.gameObject.SetActive (true);
					}
				} else {
					TScreens.Instance.Show_Circle_Image ();
				}
			}
			if (Input.GetMouseButtonUp(0)) {
				RaycastHit2D temp_hit = Physics2D.GetRayIntersection (Camera.main.ScreenPointToRay (Input.mousePosition));
				
				// The null check stops empty press plus empty release from counting as a click.
				if (temp_hit.collider != null && temp_hit.collider == FRayHit.collider) {
					OnClick_Item(FRayHit.collider.name);
				}
				// The highlight is hidden on every release, even when no click fires.
				TScreens.Instance.Button_Click_Spr.gameObject.SetActive (false);
			}
		
			if (FShow_CallBack != null) {
				FShow_CallBack();
				FShow_CallBack = null;
			}
		}
	}

	protected virtual void OnClick_Item(string _name) {
	}
}
