/*
 * A bottom panel with ten item slots, a back button guarded by a confirmation dialog, an options
 * button and a running play-time label. Awake wires every button once. Each slot's click changes
 * TGameData.Instance.Select_Item_Idx and then calls Update_Item, which repaints all slots from
 * TGameData's stored items. Set_Item and Clr_Item write to the same TGameData slots and then
 * repaint, so TGameData is the single shared state behind everything drawn here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using EnhancedUI.EnhancedScroller;

public class TItem_Plane : MonoBehaviour {
	/// <summary>
	/// Cached scene instance; filled lazily by Instance or Off, and read without searching by
	/// Is_Active.
	/// </summary>
	static private TItem_Plane           FInstance;
	/// <summary>
	/// Indexed by the item number stored in a slot, not by slot index, so it needs an entry for
	/// every item number TGameData can hold; entry 0 is never read because empty slots hide their
	/// icon.
	/// </summary>
	public  Sprite[]                     Item_sprite_ary;
	private Button                       Item_Back_Button;
    private Button                       Kingformation_Button;
	private Button                       Item_Options_Button;
	/// <summary>
	/// Ten slots, matching the fixed loops in Awake, Update_Item, Index_Of_Item and Set_Item; the
	/// four arrays are parallel by slot index.
	/// </summary>
	private Button[]                     Button_ary = new Button[10];
	private Image[]                      Button_Image_ary = new Image[10];
	private Image[]                      Button_Icon_ary = new Image[10];
	private Image[]                      Button_Frame_ary = new Image[10];
	private Text                         Play_Time_Text;
	
		
	static public TItem_Plane Instance {
		get {	
			if (FInstance == null) {
				FInstance = THelper.Get_Component<TItem_Plane>("Item_Plane",false);
			}			
			return FInstance;
		}
	}
	/// <summary>
	/// Does not search the scene, so it reports false until Instance or Off has found the panel
	/// once.
	/// </summary>
	static public bool Is_Active {
		get {
			if (FInstance == null) {
				return false;
			}
			return FInstance.gameObject.activeSelf;
		}
	}
	static public void Off() {
		if (FInstance == null) {
			FInstance = THelper.Get_Component<TItem_Plane>("Item_Plane",false);
			if (FInstance == null) {
				return;
			}
		}
		FInstance.gameObject.SetActive(false);
	}

	private	void	Awake() {
		Kingformation_Button                    = THelper.GetChild_Component<Button>(gameObject,"Item_Kingformation_Button",true);

        Kingformation_Button                    .onClick.AddListener(delegate() {
            Application.OpenURL("https://www.facebook.com/sample.studio.page/");
        });
        Item_Options_Button                     = THelper.GetChild_Component<Button>(gameObject,"Item_Options_Button",true);
		Item_Options_Button.onClick.AddListener(delegate() {
			TTitle_Manger.Instance.OnNext_Disp_Options();
		});

		Item_Back_Button                        = THelper.GetChild_Component<Button>(gameObject,"Item_Back_Button",true);
		// Asks for confirmation first; confirming fades for 0.25 seconds and only then hides the
		// dialog and switches to the title, while cancelling just hides the dialog. Escape in
		// Update reuses this handler.
		Item_Back_Button.onClick.AddListener(delegate() {
			TMessage_Window.Instance.Show(
                TText_Datas.Instance.Get_Menu_Text(17),
				TText_Datas.Instance.Get_Menu_Text(18),
				delegate() {
					TFader_Image.Instance.FaderIn(0.25f,delegate(){
						TMessage_Window.Instance.Hide();
						TTitle_Manger.Instance.OnNext_Disp_Title();
					});
				},
                TText_Datas.Instance.Get_Menu_Text(19),
				delegate() {
					TMessage_Window.Instance.Hide();
				});
		});
		for (int i = 0;i < 10;i++) {
			Button_ary[i] = THelper.GetChild_Component<Button>(gameObject,string.Format("Button{0}",i),true);
			// Copies the loop counter so each listener keeps its own slot number; capturing i
			// directly would make every button see the final value 10.
			int   n = i;
			Button_ary[i].onClick.AddListener(delegate () {
				// The first click on a slot selects it; a second click on the already selected
				// slot opens the info view for the selected item and clears the selection.
				if (TGameData.Instance.Select_Item_Idx != n) {
					TGameData.Instance.Select_Item_Idx = n;
				} else {
					TItem_Info_Plane.Instance.Show(TGameData.Instance.Select_Item_No,0);
					TGameData.Instance.Select_Item_Idx = -1;
				}
				Update_Item();
			});
			Button_Image_ary[i] = Button_ary[i].GetComponent<Image>();
			Button_Frame_ary[i] = THelper.GetChild_Component<Image>(Button_ary[i].gameObject,"Frame",true);
			Button_Icon_ary[i]  = THelper.GetChild_Component<Image>(Button_ary[i].gameObject,"Icon",true);
		}
		Play_Time_Text = THelper.GetChild_Component<Text>(gameObject,"Play_Time_Text",true);
	}
	private	void	Start() {
	}

	/// <summary>
	/// Splits seconds into minutes, seconds and hundredths, e.g. 125.5 gives m=2, s=5, x=50 and
	/// "02:05&lt;size=8&gt;.50&lt;/size&gt;" as rich text. With _run set, the colon becomes a space
	/// while the hundredths exceed 70, so it blinks off for the last 30% of each second.
	/// </summary>
	public	string	Print_Timer(float _time,bool _run) {
		int	m = ((int)_time) / 60;
		int	s = ((int)_time) % 60;
		int	x = (int)(_time * 100 % 100);
		if (_run) {
			_run = x > 70;
		}
		if (!_run) {
			return string.Format("{0:00}:{1:00}<size=8>.{2:00}</size>",m,s,x);
		} else {
			return string.Format("{0:00} {1:00}<size=8>.{2:00}</size>",m,s,x);
		}
	}

	private	void	Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape acts as the back button only when no other modal panel is open; either way
			// the frame ends without refreshing the timer.
			if (        !TMessage_Window		.Is_Active
				&& 	!TEscape_Plane			.Is_Active
				&& 	!TWarning_Plane			.Is_Active
				&& 	!TCongratulations_Plane	.Is_Active )
				{
				Item_Back_Button.onClick.Invoke();
			}
			return;
		}
		Play_Time_Text.text = Print_Timer(TGameData.Instance.Play_Time,true);
	}

	public	void	Update_Item() {
		for (int i = 0;i < 10;i++) {
			// ColorBlock is a struct, so cb is a copy; it is written back after both branches.
			ColorBlock	cb = Button_ary[i].colors;
			int			item_cc = TGameData.Instance.Get_Item(i);
			// A value of 0 marks an empty slot: it cannot be clicked, is drawn black and shows no
			// icon.
			if (item_cc == 0) {
				Button_ary[i].interactable = false;

				cb.normalColor = Color.black;
				cb.highlightedColor = Color.black;

				Button_Icon_ary[i].gameObject.SetActive(false);
				Button_Frame_ary[i].color = Color.white * 0.8f;
			} else {
				Button_ary[i].interactable = true;
				cb.normalColor = Color.gray;
				cb.highlightedColor = Color.gray;

				Button_Icon_ary[i].gameObject.SetActive(true);
				// Reassigns the sprite only when it differs, so repaints leave an unchanged icon
				// alone.
				if (Button_Icon_ary[i].sprite != Item_sprite_ary[item_cc]) {
					Button_Icon_ary[i].sprite = Item_sprite_ary[item_cc];
				}
			} 
			Button_ary[i].colors = cb;
			// Runs after both branches so the selected slot's orange frame overrides the
			// empty-slot frame colour.
			Button_Frame_ary[i].color = (TGameData.Instance.Select_Item_Idx == i) ? new Color(1,0.8f,0,1) : Color.white * 0.8f;
		}
	}

	/// <summary>
	/// Returns the first slot holding the item number, or -1 if none does.
	/// </summary>
	public	int		Index_Of_Item(int _item) {
		for (int i = 0;i < 10;i++) {
			if (TGameData.Instance.Get_Item(i) == _item) {
				return i;
			}
		}
		return -1;
	}
	public	void	Set_Item(int _idx,int _item){
		// A negative index means the first empty slot; if all ten are filled, _idx stays negative
		// and is passed on unchanged.
		if (_idx < 0) {
			for (int i = 0;i < 10;i++) {
				if (TGameData.Instance.Get_Item(i) == 0) {
					_idx = i;
					break;
				}
			}
		}

		TGameData.Instance.Set_Item(_idx,_item);
		
		Update_Item();
	}
	public	void		Clr_Item(int _no) {
		int		idx = Index_Of_Item(_no);
		if (idx >= 0) {
			TGameData.Instance.Set_Item(idx,0);
		}
		// Clears the selection when the removed slot was selected; if the item was not found, idx
		// is -1 and an empty selection stays as it is.
		if (idx == TGameData.Instance.Select_Item_Idx) {
			TGameData.Instance.Select_Item_Idx = -1;
		}
		Update_Item();
	}


	/// <summary>
	/// Logs the current rect, then anchors the panel to the bottom centre of its parent at 800 by
	/// 300: offsets span -400 to 400 horizontally and 0 to 300 vertically from that point, before
	/// activating it.
	/// </summary>
	public	void	Show() {
		RectTransform	rt = gameObject.GetComponent<RectTransform>();
		
		Debug.Log(rt.anchorMax);
		Debug.Log(rt.anchorMin);
		Debug.Log(rt.offsetMax);
		Debug.Log(rt.offsetMin);
		rt.anchorMax = new Vector2(0.5f,0);
		rt.anchorMin = new Vector2(0.5f,0);
		rt.offsetMax = new Vector2(400,300);
		rt.offsetMin = new Vector2(-400,0);

		gameObject.SetActive(true);
	}

}
