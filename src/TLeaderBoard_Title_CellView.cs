/*
 * Draws one scroller row showing the local player's own leaderboard entry, read from
 * TLeaderBoard_Datas.Owner_LeaderBoard_User_Data rather than from the data passed in. Awake caches
 * the child texts, images and their starting colours. Update_Data chooses between hidden, busy and
 * filled states; SetData and RefreshCellView both go through it, but only SetData starts a 0.25
 * second fade from black that Update plays out frame by frame. Clicking the row stores its data
 * object as the page selection, which Is_Selected compares by reference to set the background
 * brightness.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using EnhancedUI.EnhancedScroller;

public class TLeaderBoard_Title_CellView_Data {
	public TLeaderBoard_Title_CellView_Data() {
	}
}

public class TLeaderBoard_Title_CellView : EnhancedScrollerCellView {
	public	static	float			CellViewSize			= 480;
	public	const	float			Cell_Height			= 200;
	
	public	Sprite[]					Icon_Sprite_ary;
	
	private	TLeaderBoard_Title_CellView_Data	FData;

	private	float					FFader_Time = 0;

	private	Image					FSelf_Image;
	private	Button					FSelf_Button;
	private	Color					FDefault_Color;
	private	Text[]					FText_ary;
	private	Color[]					FText_Color_ary;
	private	Image[]					FImage_ary;
	private Color[]					FImage_Color_ary;

	private	GameObject				Data_Group;

	private TBusy_Image				Busy_Image;
	private TProFile_Image			ProFile_Image;
	private TFlag_Image				Flag_Image;

	private Text                    Rank_Text;
	private Text                    NickName_Text;
	private Text                    Play_Time_Text0;
	private Text                    Play_Time_Text1;
	private Text                    Your_Lebel_Text;
	private Text					Update_DateTime_Text;

	private	void  Awake() {
		cellIdentifier = "TLeaderBoard_Title_CellView";
		
		FSelf_Button = GetComponent<Button>();
		FSelf_Button.onClick.AddListener(delegate {
			TLeaderBoard_User_Page.Select_Data = FData;
		});
		
		FSelf_Image = GetComponent<Image>();

		FDefault_Color = FSelf_Image.color;
		// GetComponentsInChildren also returns the row's own components, so the row's Image
		// appears in FImage_ary; the colours captured here are the targets the fade returns to.
		FText_ary      = transform.GetComponentsInChildren<Text>();
		FText_Color_ary= new Color[FText_ary.Length];
		for (int i = 0;i < FText_Color_ary.Length;i++) {
			FText_Color_ary[i] = FText_ary[i].color;
		}
		
		FImage_ary       = transform.GetComponentsInChildren<Image>();
		FImage_Color_ary = new Color[FImage_ary.Length];
		for (int i = 0;i < FImage_Color_ary.Length;i++) {
			FImage_Color_ary[i] = FImage_ary[i].color;
		}
		
		Data_Group       = THelper.GetChild_GameObject(gameObject,"Data_Group",true);
		
		Busy_Image       = THelper.GetChild_Component<TBusy_Image>(gameObject,"Busy_Image",true);
		ProFile_Image    = THelper.GetChild_Component<TProFile_Image>(gameObject,"ProFile_Image",true);
		Flag_Image       = THelper.GetChild_Component<TFlag_Image>(gameObject,"Flag_Image",true);
		
		Rank_Text        = THelper.GetChild_Component<Text>(gameObject,"Rank_Text",true);
		NickName_Text    = THelper.GetChild_Component<Text>(gameObject,"NickName_Text",true);
		Play_Time_Text0  = THelper.GetChild_Component<Text>(gameObject,"Play_Time_Text0",true);
		Play_Time_Text1  = THelper.GetChild_Component<Text>(gameObject,"Play_Time_Text1",true);
		Your_Lebel_Text  = THelper.GetChild_Component<Text>(gameObject,"Your_Lebel_Text",true);
		Update_DateTime_Text   = THelper.GetChild_Component<Text>(gameObject,"Update_DateTime_Text",true);
	}
	
	private	void	Start() {
		TEventArgs.OnEventArgs += new TEventArgs.OnEventArgsHandler(OnEventArgs);
	}
	private	void	OnDestroy() {
		// Removing a fresh delegate works because delegates compare equal by target and method.
		TEventArgs.OnEventArgs -= new TEventArgs.OnEventArgsHandler(OnEventArgs);
	}

	private	void	Update() {
		// Counts down to exactly 0 and applies the final, unfaded colours on that frame, then
		// stops touching colours.
		if (FFader_Time > 0) {
			FFader_Time -= Time.deltaTime;
			if (FFader_Time < 0) {
				FFader_Time = 0;
			}
			FaderColor(FFader_Time);
		}
	}

	private	bool	Is_Selected() {
		return TLeaderBoard_User_Page.Select_Data == FData;
	}
	public	void	Update_Background() {
		// A selected row is full white, others 75% white; this also becomes the colour the fade
		// returns to.
		FDefault_Color = Color.white * (Is_Selected() ? 1.0f : 0.75f);
		FSelf_Image.color = FDefault_Color;
	}

	private	void	FaderColor(float _t) {
		// Normalises the remaining time to 0..1: 0.25 gives 1, fully black; 0.125 gives half way;
		// 0 restores the captured colours. The last line overrides the row's own Image, which the
		// loop also set, with FDefault_Color.
		_t /= 0.25f;
		for (int i = 0;i < FText_ary.Length;i++) {
			FText_ary[i].color = Color.Lerp(FText_Color_ary[i],Color.black,_t);
		}
		for (int i = 0;i < FImage_ary.Length;i++) {
			FImage_ary[i].color = Color.Lerp(FImage_Color_ary[i],Color.black,_t);
		}
		FSelf_Image.color = Color.Lerp(FDefault_Color,Color.black,_t);
	}

	private	void	OnEventArgs(TEventArgs e) {
		switch (e.ID) {
		case	TEventArgs.IDs.Ret_LeaderBoard_Data: 
			break;
		}
	}
	public	void	Update_Data(bool _fader_flag = false) {
		TLeaderBoard_Data		data = TLeaderBoard_Datas.Instance.Owner_LeaderBoard_User_Data;
		// No own entry hides everything; Flag 0 marks a placeholder whose data has not arrived, so
		// the busy image is shown instead.
		if (data == null) {
			Busy_Image.Hide();
			Data_Group.gameObject.SetActive(false);
		}else if (data.Flag <= 0) {
			Busy_Image.Show();
			Data_Group.gameObject.SetActive(false);
		}else {
			Busy_Image.Hide();

			Your_Lebel_Text        .text = TText_Datas.Instance.Get_Menu_Text(28);
			
			Rank_Text              .text = THelper.Print_Rank(data.Idx,false);
			// A time of 0 or less counts as no result and leaves the field blank.
			if (data.Play_Time0 > 0) {
				Play_Time_Text0.text = "① "+THelper.Print_Timer(data.Play_Time0); 
			}else {
				Play_Time_Text0.text = string.Empty;
			}
			if (data.Play_Time1 > 0) {
				Play_Time_Text1.text = "② "+THelper.Print_Timer(data.Play_Time1); 
			}else {
				Play_Time_Text1.text = string.Empty;
			}
			
			if (data.User_Data != null) {
				NickName_Text      .text = data.User_Data.NickName;
				ProFile_Image.Show(data.User_Data);
				Flag_Image.Country_Code = data.User_Data.Country;
			}
			Update_DateTime_Text.text = THelper.Print_DateTime(data.Update_DateTime);

			Update_Background();
			Data_Group.gameObject.SetActive(true);
		}
		// The fade starts whichever of the three states was chosen.
		if (_fader_flag) {
			FFader_Time = 0.25f;
			FaderColor(FFader_Time);
		}
	}

	public void SetData(TLeaderBoard_Title_CellView_Data _data) {
		FData     = _data;

		Update_Data(true);
	}

	/// <summary>
	/// Refreshes without fading, unlike SetData.
	/// </summary>
	public override void RefreshCellView() {
		Update_Data();

		return;
	}
}
