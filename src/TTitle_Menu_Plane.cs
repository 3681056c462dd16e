/*
 * Title menu panel. Awake finds its buttons and labels among the child objects by name and wires
 * each click either to a TTitle_Manger.OnNext_ method or to a confirmation through
 * TMessage_Window. Show stretches the panel below the ad banner, brings it to the front and
 * refreshes the labels through Update_Language, which also writes the leaderboard player counts
 * into a caption and sizes its background to fit. Continue_Game_Button and its label are public so
 * TTitle_Manger can enable or dim them depending on the save file. Escape opens the exit
 * confirmation when no other window is up.
 */
using UnityEngine;
using UnityEngine.UI;

/**
* @brief タイトルメニュークラス
*/
public class TTitle_Menu_Plane : MonoBehaviour
{
    private static TTitle_Menu_Plane FInstance;

    private Button Start_Game_Button;
	[HideInInspector]
	public Button Continue_Game_Button;
	private Button ExitGame_Button;

    private Text Start_Game_Button_Text;
	[HideInInspector]
	public Text Continue_Game_Button_Text;
	private Text ExitGame_Button_Text;

    private Button Support_US_Button;
	private Button LeaderBoard_Button;
	private Button Options_Button;
	private Text Support_US_Button_Text;
	private Text LeaderBoard_Button_Text;
	private Text Options_Button_Text;

    private Button Kingformation_Button;

    private Text LeaderBoard_Image_Text;
    private Image LeaderBoard_Image;

    public static TTitle_Menu_Plane Instance 
	{
		get 
		{
			if(FInstance == null) {
				// Looked up by object name through THelper; while the result is null, every access
				// searches again.
				FInstance = THelper.Get_Component<TTitle_Menu_Plane>("Title_Menu_Plane", false);
			}
			return FInstance;
		}
	}

	public static bool Is_Active {
		get {
			// No search here: reports false until something else has found the instance.
			if(FInstance == null) {
				return false;
			}
			else {
				return FInstance.gameObject.activeSelf;
			}
		}
	}

	public static void Off()
	{
		// Off does search, so it works before Instance is first read, and it returns quietly when
		// no such object is found.
		if (FInstance == null) {
			FInstance = THelper.Get_Component<TTitle_Menu_Plane>("Title_Menu_Plane", false);
			if (FInstance == null) {
				return;
			}
		}

		FInstance.gameObject.SetActive(false);
	}

    /// <summary>
    /// Awake処理
    /// </summary>
    void Awake()
    {
        //--
        Start_Game_Button = THelper.GetChild_Component<Button>(gameObject, "Start_Game_Button", true);
		Start_Game_Button.onClick.AddListener(() => {
			TTitle_Manger.Instance.OnNext_Start_Game();
		});

		Continue_Game_Button = THelper.GetChild_Component<Button>(gameObject, "Continue_Game_Button", true);
		Continue_Game_Button.onClick.AddListener(() => {
			TTitle_Manger.Instance.OnNext_Continue_Game();
		});

		ExitGame_Button = THelper.GetChild_Component<Button>(gameObject, "ExitGame_Button", true);
		ExitGame_Button.onClick.AddListener(() => {
            // Yes fades with "ExitGame" and leaves the message window up; No only hides it.
            TMessage_Window.Instance.Show(
                TText_Datas.Instance.Get_Menu_Text(17), // 終了しますか？
                TText_Datas.Instance.Get_Menu_Text(18), // はい
                () => {
					TFader_Image.Instance.FaderIn(0.25f, "ExitGame");
                },
                TText_Datas.Instance.Get_Menu_Text(19), // いいえ
                () => {
                    TMessage_Window.Instance.Hide();
               }
            );
		});

        Support_US_Button = THelper.GetChild_Component<Button>(gameObject, "Support_US_Button", true);
		Support_US_Button.onClick.AddListener(() => {
            // The button order differs from the exit dialog: the first choice is No (text 19), and
            // the second, Yes (text 34), starts the ad.
            TMessage_Window.Instance.Show(
                TText_Datas.Instance.Get_Menu_Text(33), // 広告を見ますか？
                TText_Datas.Instance.Get_Menu_Text(19), // いいえ
                () => {
                    TMessage_Window.Instance.Hide();
                },
                TText_Datas.Instance.Get_Menu_Text(34), // はい
                () => {
                    TMessage_Window.Instance.Hide();

                    TTitle_Manger.Instance.Display_Ads();
               }
            );
		});

		LeaderBoard_Button = THelper.GetChild_Component<Button>(gameObject, "LeaderBoard_Button", true);
		LeaderBoard_Button.onClick.AddListener(() => {
			TTitle_Manger.Instance.OnNext_Disp_LeaderBoard();
		});

		Options_Button = THelper.GetChild_Component<Button>(gameObject, "Options_Button", true);
		Options_Button.onClick.AddListener(() => {
			TTitle_Manger.Instance.OnNext_Disp_Options();
		});

        Kingformation_Button = THelper.GetChild_Component<Button>(gameObject, "Kingformation_Button", true);
		// Opens an external web page through the platform's URL handler.
		Kingformation_Button.onClick.AddListener(() => {
            Application.OpenURL("https://www.facebook.com/examplegamesapp/");
		});

        //--
        Start_Game_Button_Text = THelper.GetChild_Component<Text>(gameObject, "Start_Game_Button_Text", true);
		Continue_Game_Button_Text = THelper.GetChild_Component<Text>(gameObject, "Continue_Game_Button_Text", true);
		ExitGame_Button_Text = THelper.GetChild_Component<Text>(gameObject, "ExitGame_Button_Text", true);
		Support_US_Button_Text = THelper.GetChild_Component<Text>(gameObject, "Support_US_Button_Text", true);
		LeaderBoard_Button_Text = THelper.GetChild_Component<Text>(gameObject, "LeaderBoard_Button_Text", true);
		Options_Button_Text = THelper.GetChild_Component<Text>(gameObject, "Options_Button_Text", true);

        // Caption and background that Update_Language fills with the leaderboard counts.
        LeaderBoard_Image_Text = THelper.GetChild_Component<Text>(gameObject, "LeaderBoard_Image_Text", true);
        LeaderBoard_Image = THelper.GetChild_Component<Image>(gameObject, "LeaderBoard_Image", true);
   }

    /// <summary>
    /// Start処理
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            // Escape is ignored while a message, leaderboard or options window is open, so a
            // second dialog never stacks on top of the first.
            if(!TMessage_Window.Is_Active && !TLeaderBoard_Window.Is_Active && !TOptions_Window.Is_Active) {
                ExitGame_Button.onClick.Invoke();
            }
            return;
        }
    }

    public void Show()
    {
		//--
		RectTransform rect = gameObject.GetComponent<RectTransform>();
		rect.anchorMax = new Vector2(1, 1);
		rect.anchorMin = new Vector2(0, 0);
		// Stretches to fill the parent, leaving the banner strip free at the top.
		rect.offsetMax = new Vector2(0, -THelper.AD_Height);
		rect.offsetMin = new Vector2(0, 0);

		//--
        transform.SetAsLastSibling();
        // Labels are refreshed before the panel turns on, so it never appears with stale text or
        // counts.
        Update_Language();

		gameObject.SetActive(true);
    }

    public void Hide()
    {
		FInstance.gameObject.SetActive(false);
    }

    public void Update_Language()
    {
        Start_Game_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(20);
        Continue_Game_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(21);
        ExitGame_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(26);
        Support_US_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(27);
		LeaderBoard_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(31);
		Options_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(32);

        // Menu text 16 is a format string: {0} takes Total_CC and {1} takes Total_Pass_CC, so
        // totals of 120 and 45 fill those two slots in that order.
        var sa = string.Format(TText_Datas.Instance.Get_Menu_Text(16), TLeaderBoard_Datas.Instance.Total_CC, TLeaderBoard_Datas.Instance.Total_Pass_CC);
        LeaderBoard_Image_Text.text = sa;
        // The width follows the text's preferred width so the background fits the caption; the
        // height stays 40.
        LeaderBoard_Image.rectTransform.sizeDelta = new Vector2(LeaderBoard_Image_Text.preferredWidth, 40);
    }
}
