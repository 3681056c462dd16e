/*
 * Drives the title scene as a one-slot state machine. Next records a pending state and an optional
 * delay in seconds; Update counts the delay down and then runs that state's action once. Startup
 * goes Req_Login, Ret_Login, Req_Title_Data, then waits until the title data reply arrives as a
 * TEventArgs through OnEventArgs, which Start subscribes and OnDestroy removes. From Disp_Title
 * on, TTitle_Menu_Plane buttons call the public OnNext_ methods. Most states switch panels inside
 * a FaderIn callback. Ads are set up in Start and shown on focus return or on request.
 */
#define DEBUG_MODE


using UnityEngine;
using UnityEngine.Advertisements;

/**
* @brief タイトルスクリーンクラス
*/
public class TTitle_Manger : MonoBehaviour
{
    /// <summary>
    /// None marks an empty slot: as FNext_GameState it means no transition is waiting.
    /// </summary>
    private enum TGameState
    {
        None,
        Req_Login,
        Ret_Login,
        Req_Title_Data,
        Ret_Title_Data,
		Disp_Title,
		Start_Game,
		Start_New_Game,
		Continue_Game,
		Disp_LeaderBoard,
		Disp_Options,
		Disp_Game,
	}

    private static TTitle_Manger FInstance;

    private TGameState FNext_GameState;
    private TGameState FGameState;

    /// <summary>
    /// Seconds left before the pending state runs; Update clamps this at zero.
    /// </summary>
    private float FNext_Delay;

    /// <summary>
    /// Whether the game screens were active when options were opened; decides where closing options
    /// returns to.
    /// </summary>
    private bool FIsPlaying;

    public static TTitle_Manger Instance 
	{
        get 
		{
            if(FInstance == null) {
                // Searched only while the cached reference is null. OnDestroy clears it, so a
                // later scene searches again.
                FInstance = FindObjectOfType<TTitle_Manger>();
            }
            return FInstance;
        }
    }

    /**
    * @brief Awake処理
    * @details  Awake処理
    */
    void Awake()
    {
    }

    /**
    * @brief Start処理
    * @details  Start処理
    */
    void Start()
    {
        // Skipped when the ad service is already initialized, so coming back to this scene does
        // not initialize it a second time.
        if(Advertisement.isSupported && !Advertisement.isInitialized) {
            //--
            // Initialize the Ads service:
            //--
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);	                // android
        }

        //--
        THelper.Init_Admob_InterstitialAd();

        //--
        TEventArgs.OnEventArgs += OnEventArgs;

        //--
		TItem_Info_Plane.Off();
		TGlasses_Plane.Off();
		TRemoteControl_Plane.Off();
        TCongratulations_Plane.Off();
        TWarning_Plane.Off();
        TEscape_Plane.Off();
		TGame_Plane.Off();
		TItem_Plane.Off();
		TScreens.Off();
        TMessage_Window.Off();
        TMessage_Toast.Off();
		TOptions_Window.Off();

        //--
        TFader_Image.Instance.Mask_On();
        // The mask is put on before the title screen shows; the first FaderOut comes in
        // Disp_Title.
        TTitle_Screen.Instance.Show();

        // An existing session skips the login request and goes straight to loading game data and
        // title data.
        if (TSend_Cmd.Is_Login()) {
            Next(TGameState.Ret_Login);
        }
        else {
            TBusy_Window.Instance.Show();
            Next(TGameState.Req_Login);
        }
    }

    /**
    * @brief 次の状態を設定する
    * @details  指定時間経過後に状態を遷移する
    */
	void Next(TGameState _state, float delay = 0f)
	{
		// Only one transition can be pending: a later call replaces both the state and the delay
		// of an earlier one that has not yet run.
		FNext_Delay = delay;
		FNext_GameState = _state;

        // Next(None) cancels the pending state and also clears the current one.
        if (_state == TGameState.None) {
            FGameState = TGameState.None;
        }
    }

    /**
    * @brief イベント受信処理
    * @details サーバーからの応答に応じて状態を遷移する
    */
    void OnEventArgs(TEventArgs e)
    {
        switch(e.ID) {

		case TEventArgs.IDs.Ret_Login:
            Next(TGameState.Ret_Login);
            break;

		case TEventArgs.IDs.Ret_Title_Data:
            Next(TGameState.Ret_Title_Data);
            break;

		case TEventArgs.IDs.Ret_Update_LeaderBoard:
            TLeaderBoard_Window.Clear();
            break;

		case TEventArgs.IDs.Ret_Disconnect:
            // A disconnect offers a single button, which hides the message and calls FaderIn with
            // "ExitGame".
            TMessage_Window.Instance.Show(
                TText_Datas.Instance.Get_Menu_Text(1),  // 通信タイムアウトです。\nタイトルに戻りますか？
                TText_Datas.Instance.Get_Menu_Text(2),  // はい
                () => {
                    TMessage_Window.Instance.Hide();
					TFader_Image.Instance.FaderIn(0.25f, "ExitGame");
                }
            );
            break;
        }
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public void OnDestroy()
    {
        TEventArgs.OnEventArgs -= OnEventArgs;

        FInstance = null;
    }

    public void OnNext_Disp_Title()    
    {
        Next(TGameState.Disp_Title);
    }

    public void OnNext_Disp_LeaderBoard()    
    {
		Next(TGameState.Disp_LeaderBoard);
    }

    public void OnNext_Start_Game()    
    {
		if(TGameData.Instance.Have_Save_File()) {
			Next(TGameState.Start_Game);
		}
		else {
			Next(TGameState.Start_New_Game);
		}
    }

    public void OnNext_Continue_Game()    
    {
		Next(TGameState.Continue_Game);
	}

    public void OnNext_Disp_Options()    
    {
		FIsPlaying = TScreens.Is_Active;

        Next(TGameState.Disp_Options);
    }

    public void OnNext_Disp_Game()  
	{
		Next(TGameState.Disp_Game);
	}

	void Update()
	{
        if(FNext_Delay > 0f) {
            FNext_Delay -= Time.deltaTime;
            // The clamp matters because the test below compares with exactly 0f; a negative
            // leftover would never equal it, and the state would never run. Example: a delay of
            // 0.05 with 0.02-second frames gives 0.03, then 0.01, then -0.01 clamped to 0, so the
            // state runs on the third frame.
            if(FNext_Delay < 0f) {
                FNext_Delay = 0f;
            }
        }

        if(FNext_Delay == 0f && FNext_GameState != TGameState.None)
        {
            // The slot is emptied before the switch, so a Next call made inside a case queues the
            // following state instead of being wiped.
            FGameState = FNext_GameState;
            FNext_GameState = TGameState.None;

			Camera camera = Camera.main;

            //--
            switch(FGameState)
            {
            case TGameState.Req_Login:
                // Checked again at run time; if a session already exists, no second login request
                // is sent.
                if (TSend_Cmd.Is_Login()) {
                    Next(TGameState.Ret_Login);
                }
                else {
                    TBusy_Window.Instance.Show();

					// No Next here: the machine idles until the login reply raises Ret_Login
					// through OnEventArgs.
					TClient.Instance.Req_Login();
                }
                break;

            case TGameState.Ret_Login:
                // Game data is initialized only after login and before title data is requested.
                TGameData.Instance.Init();
                THelper.Show_AdMob_Banner(true);

				Next(TGameState.Req_Title_Data);
                break;

            case TGameState.Req_Title_Data:
                // No Next here either. The busy window shown during login stays up until the
                // Ret_Title_Data state hides it.
                TTitle_Client.Instance.Req_Title_Data();
				break;

			case TGameState.Ret_Title_Data:
				TBusy_Window.Instance.Hide();

				Next(TGameState.Disp_Title);
				break;

			case TGameState.Disp_Title:
				// Panels are swapped in the callback given to FaderIn, and the FaderOut inside
				// ends the transition.
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
						TScreens.Off();
						TItem_Plane.Off();
						TWarning_Plane.Off();
						TCongratulations_Plane.Off();
						TRemoteControl_Plane.Off();

						//--
						TTitle_Screen.Instance.Show();
						TTitle_Menu_Plane.Instance.Show();

                        //--
                        THelper.PlayMusic("Bgm/title", 2f, 2f, true);

						//--
						TFader_Image.Instance.FaderOut(0.25f);

						//--
						TTitle_Menu_Plane.Instance.Continue_Game_Button.interactable = TGameData.Instance.Have_Save_File();
						// Color.white times 0.5 also halves alpha, giving (0.5, 0.5, 0.5, 0.5) for
						// a disabled Continue label.
						TTitle_Menu_Plane.Instance.Continue_Game_Button_Text.color = Color.white * (TTitle_Menu_Plane.Instance.Continue_Game_Button.interactable ? 1f : 0.5f);
					}
				);
				break;

			case TGameState.Start_Game:
                // Reached only when a save file exists; the player chooses between starting over
                // and continuing.
                TMessage_Window.Instance.Show(
                    TText_Datas.Instance.Get_Menu_Text(23), // タイトルへ戻ります
                    TText_Datas.Instance.Get_Menu_Text(24), // 「始めから」
                    () => {
                        TMessage_Window.Instance.Hide();
                        Next(TGameState.Start_New_Game);
                    },
                    TText_Datas.Instance.Get_Menu_Text(25), // 「続きから」
                    () => {
                        TMessage_Window.Instance.Hide();
                        Next(TGameState.Continue_Game);
                    }
                );
                break;

			case TGameState.Start_New_Game:
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
                        THelper.PlayMusic("Bgm/game", 2f, 2f, true);

						TTitle_Menu_Plane.Off();
						TTitle_Screen.Off();

						TScreens.Instance.Start_New_Game();
						TFader_Image.Instance.FaderOut(0.25f);
					}
				);
				break;

			case TGameState.Continue_Game:
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
                        THelper.PlayMusic("Bgm/game", 2f, 2f, true);

						TTitle_Menu_Plane.Off();
						TTitle_Screen.Off();

						TScreens.Instance.Continue_Game();
						TFader_Image.Instance.FaderOut(0.25f);
					}
				);
				break;

            case TGameState.Disp_LeaderBoard:
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
						TScreens.Off();
						TItem_Plane.Off();
						TTitle_Screen.Off();
						TTitle_Menu_Plane.Off();

						// Closing the leaderboard returns to the title through the normal
						// Disp_Title state.
						TLeaderBoard_Window.Instance.Show(() => {
							OnNext_Disp_Title();
                        });
						TFader_Image.Instance.FaderOut(0.25f);
					}
				);
                break;

            case TGameState.Disp_Options:
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
						TScreens.Off();
						TItem_Plane.Off();
						TTitle_Screen.Off();
						TTitle_Menu_Plane.Off();

						TOptions_Window.Instance.Show(() => {
                            TFader_Image.Instance.FaderIn(0.25f, 
                                () => {
                                    // Texts are reloaded and both title panels relabelled only
                                    // when the options window reports a language change.
                                    if(TOptions_Window.Instance.Change_SystemLanguage) {
                                        TText_Datas.Instance.Init();
                                        TTitle_Screen.Instance.Update_Language();
                                        TTitle_Menu_Plane.Instance.Update_Language();
                                    }

                                    // FIsPlaying was captured when options were requested, so
                                    // options opened during play return to the game screens.
                                    if(FIsPlaying) {
                                        OnNext_Disp_Game();
                                    }
                                    else {
                                        OnNext_Disp_Title();
                                    }
                                    // The options window is turned off inside the second fade's
                                    // callback, after the next state has been queued.
                                    TOptions_Window.Off();
                                }
                            );
                        });
						TFader_Image.Instance.FaderOut(0.25f);
					}
				);
                break;

			case TGameState.Disp_Game:
				TFader_Image.Instance.FaderIn(0.25f, 
					() => {
						TTitle_Menu_Plane.Off();
						TTitle_Screen.Off();

	                    TScreens.Instance.Show();
						TItem_Plane.Instance.Show();

                        //--
						TFader_Image.Instance.FaderOut(0.25f);
					}
				);
				break;
            }
        }
    }

	/** 
	* @brief OSが実行状態になったときに受け取るメッセージ
	*/ 
	void OnApplicationFocus(bool focus)
	{
        if(focus) {
            // Each time focus is regained, an interstitial is requested.
            THelper.Show_Admob_InterstitialAd(true, true);      // フォーカス復帰で広告を表示
        }
	}
	
    /// <summary>
    /// 動画リワード広告
    /// </summary>
    public void Display_Ads()
    {
        // When no rewarded video is ready, an interstitial is shown instead and the handler is
        // called with Finished directly, so both paths end in the same toast.
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions {
                resultCallback = Support_US_HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else {
            //--
            THelper.Show_Admob_InterstitialAd(true, true);

            //--
            Support_US_HandleShowResult(ShowResult.Finished);
        }
    }

    /// <summary>
    /// 動画リワード広告処理
    /// </summary>
    private void Support_US_HandleShowResult(ShowResult result)
	{
        switch(result) 
        {
        case ShowResult.Finished:
            // Only a finished result shows a toast: menu text 15, for 5 seconds.
            TMessage_Toast.Instance.Show(
                TText_Datas.Instance.Get_Menu_Text(15), // 本日の広告表示上限に達しました。
                null, 
                5f);
            break;

        case ShowResult.Skipped:
            // Skipped and Failed show nothing.
            break;

        case ShowResult.Failed:
            break;
        }
	}
}
