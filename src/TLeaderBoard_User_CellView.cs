/*
 * Shows one leaderboard entry as a recycled row in an EnhancedScroller list, and asks the client
 * for the entry when it is not loaded yet. SetData assigns the entry and redraws with a short fade
 * from black. RefreshCellView redraws without the fade. A Ret_LeaderBoard_Data event with the same
 * Idx redraws the row once a requested entry arrives. A click stores the entry in
 * TLeaderBoard_User_Page.Select_Data, the shared selection that Update_Background compares
 * against. Awake caches the child components and their starting colors, and every later method
 * relies on them.
 */
using UnityEngine;
using UnityEngine.UI;

using EnhancedUI.EnhancedScroller;

public class TLeaderBoard_User_CellView : EnhancedScrollerCellView
{	//Field //------------------------------------
	/// <summary>
	/// Seconds of fade left. A redraw with fading sets it to 0.25, and Update counts it down to 0.
	/// </summary>
	float FFader_Time;
	Image FSelf_Image;
	Button FSelf_Button;
	Color FDefault_Color;
	/// <summary>
	/// Starting colors captured in Awake, matching the component arrays index for index; the fade
	/// ends on these colors.
	/// </summary>
	Text[] FText_ary;		 Color[] FText_Color_ary;
	Image[] FImage_ary;		 Color[] FImage_Color_ary;

	GameObject Data_Group;
	TBusy_Image Busy_Image;
	TProFile_Image ProFile_Image;
	TFlag_Image Flag_Image;
	Text Rank_Text;
	Text NickName_Text;
	Text Play_Time_Text0;
	Text Play_Time_Text1;
	Text Update_DateTime_Text;

	//Property //---------------------------------
	public static float CellViewSize = 168f;

	//Constant //---------------------------------
	public const float Cell_Height = 200f;

	//Constructor //------------------------------
	//Event-Handler //----------------------------
	void Awake() {
		cellIdentifier	= "TLeaderBoard_User_CellView";

		FSelf_Button	= GetComponent<Button>();
		// The click only records the selection; a row's background changes the next time
		// Update_Background runs on that cell.
		FSelf_Button.onClick.AddListener(
			()=>{	TLeaderBoard_User_Page.Select_Data	= FData;	}  );

		FSelf_Image		= GetComponent<Image>();
		FDefault_Color	= FSelf_Image.color;

		// GetComponentsInChildren also returns this object's own components and skips inactive
		// ones, so only what is active at Awake takes part in the fade.
		FText_ary		= transform.GetComponentsInChildren<Text>();
		FText_Color_ary	= new Color[FText_ary.Length];
		for(int i=0; i<FText_Color_ary.Length; i++){
			FText_Color_ary[i] = FText_ary[i].color;
		}

		FImage_ary		= transform.GetComponentsInChildren<Image>();
		FImage_Color_ary= new Color[FImage_ary.Length];
		for(int i=0; i<FImage_Color_ary.Length; i++){
			FImage_Color_ary[i] = FImage_ary[i].color;
		}


		Data_Group			= THelper.GetChild_GameObject(gameObject, "Data_Group"		, true);
		Busy_Image			= THelper.GetChild_Component<TBusy_Image>(gameObject, "Busy_Image"		, true);
		ProFile_Image		= THelper.GetChild_Component<TProFile_Image>(gameObject, "ProFile_Image"	, true);
		Flag_Image			= THelper.GetChild_Component<TFlag_Image>(gameObject, "Flag_Image"		, true);
		Rank_Text			= THelper.GetChild_Component<Text>(gameObject, "Rank_Text"		, true);
		NickName_Text		= THelper.GetChild_Component<Text>(gameObject, "NickName_Text"	, true);
		Play_Time_Text0		= THelper.GetChild_Component<Text>(gameObject, "Play_Time_Text0", true);
		Play_Time_Text1		= THelper.GetChild_Component<Text>(gameObject, "Play_Time_Text1", true);
		Update_DateTime_Text= THelper.GetChild_Component<Text>(gameObject, "Update_DateTime_Text", true);
	}
	void Start()
	{
		TEventArgs.OnEventArgs += OnEventArgs;
	}
	void OnDestroy()
	{
		TEventArgs.OnEventArgs -= OnEventArgs;
	}
    void Update()
    {
		if(FFader_Time > 0f){
			// Example: with a frame time of 0.05, 0.25 becomes 0.20 and FaderColor receives a
			// blend factor of 0.8.
			FFader_Time	-= Time.deltaTime;
			if(FFader_Time < 0f){
				FFader_Time = 0f;
			}

			FaderColor(FFader_Time);
		}
    }
	bool Is_Selected()
	{
		if(FData == null){
			return false;
		}

		return (TLeaderBoard_User_Page.Select_Data == FData);
	}
	public void Update_Background()
	{
		if(FData != null  &&  FData.User_Data != null){
			// A selected row gets full white; any other row gets white times 0.75, which also
			// scales alpha to 0.75.
			FDefault_Color	= Color.white * (Is_Selected() ? 1f : 0.75f);
		}

		FSelf_Image.color = FDefault_Color;
	}
	void FaderColor(float _t)
	{
		// Maps the remaining time to a blend factor: 0.25 gives 1 (fully black), 0.1 gives 0.4,
		// and 0 restores the stored colors.
		_t /= 0.25f;

		for(int i=0; i<FText_ary.Length; i++){
			FText_ary[i].color = Color.Lerp(FText_Color_ary[i], Color.black, _t);
		}
		for(int i=0; i<FImage_ary.Length; i++){
			FImage_ary[i].color = Color.Lerp(FImage_Color_ary[i], Color.black, _t);
		}

		FSelf_Image.color = Color.Lerp(FDefault_Color, Color.black, _t);
	}

	public Sprite[]	Icon_Sprite_ary;
	//Method //-----------------------------------
	void OnEventArgs(TEventArgs e)
	{
		switch(e.ID)
		{
		case TEventArgs.IDs.Ret_LeaderBoard_Data:	
			// Only the cell that shows the requested Idx redraws, and it does so with a fade.
			if(FData != null  &&  FData.Idx == e.Get<int>("Idx")){
				Update_Data(true);
			}
			break;
		}
	}
	public void Update_Data(bool _fader_flag = false)
	{
		if(FData == null){
			Busy_Image.Hide();
			Data_Group.gameObject.SetActive(false);
		}else if(FData.Flag <= 0){
			Busy_Image.Show();
			Data_Group.gameObject.SetActive(false);

			// Flag 0 means not requested yet. Setting it to -1 first keeps later refreshes from
			// sending the request again while it is pending.
			if(FData.Flag == 0){
				FData.Flag = -1;
				TTitle_Client.Instance.Req_LeaderBoard_Data(FData.Idx);
			}
		}else{
			Busy_Image.Hide();

			Rank_Text.text	= THelper.Print_Rank(FData.Idx);

			// A zero or negative time leaves its line blank.
			if(FData.Play_Time0 > 0f){
				Play_Time_Text0.text = "① " + THelper.Print_Timer(FData.Play_Time0);
			}else{
				Play_Time_Text0.text = string.Empty;
			}
			if(FData.Play_Time1 > 0f){
				Play_Time_Text1.text = "② " + THelper.Print_Timer(FData.Play_Time1);
			}else{
				Play_Time_Text1.text = string.Empty;
			}
			// Without user data, the nickname, profile picture and flag keep their previous
			// values.
			if(FData.User_Data != null){
				NickName_Text.text			= FData.User_Data.NickName;
				ProFile_Image.Show(FData.User_Data);
				Flag_Image.Country_Code		= FData.User_Data.Country;
			}
			Update_DateTime_Text.text	= THelper.Print_DateTime(FData.Update_DateTime);

			Update_Background();
			Data_Group.gameObject.SetActive(true);
		}

		if(_fader_flag){
			// The fade is applied at once, so the first frame is already black before Update
			// starts counting down.
			FFader_Time	= 0.25f;
			FaderColor(FFader_Time);
		}
	}
	TLeaderBoard_Data FData;
	public void SetData(TLeaderBoard_Data _data)
	{
		FData = _data;

		Update_Data(true);
	}
	public override void RefreshCellView()
	{
		Update_Data();
	}
}
