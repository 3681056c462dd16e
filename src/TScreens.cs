/*
 * Runs the game's screen panels as one lazily found singleton: Awake indexes every TScreen by the
 * part of its name before the first underscore, and Open turns a short id such as "16" into a
 * variant id from TGameData state, shows that panel, hides all others and gives a few panels an
 * extra Show call. The public action methods are called from panel buttons; each checks
 * Select_Item_No or a TGameData flag, plays sounds, updates TGameData and the TItem_Plane item
 * bar, then calls Open so the panel matches the new state. FScreen, FOpen_Name and
 * FUsed_Glasses_Flag are shared state that Open resets. OnInput_Channel swaps the TV image by
 * decoding image bytes from Resources text assets into a texture this class owns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class TScreens : MonoBehaviour {

  //シングルトンインスタンス
  private static TScreens FInstance;
  /// <summary>
  /// Hidden in the inspector because Awake fills it from the child named "Button_Click_Spr";
  /// Start_Game hides it at the start of each game.
  /// </summary>
  [HideInInspector]
  public SpriteRenderer Button_Click_Spr;
  //表示中の画面名
  private string FOpen_Name;
  //画面一覧
  public Dictionary<string, TScreen> Screen_Dict = new Dictionary<string, TScreen>();
  /// <summary>
  /// The TScreen matched by the last Open; if no dictionary key matched, it keeps the earlier
  /// panel, and later GetComponent calls run against that panel.
  /// </summary>
  private TScreen FScreen;
  //SE
  public AudioClip Fish_Food_AudioClip;
  public AudioClip Open_Safety_Box_AudioClip;
  public AudioClip Click_Switch_AudioClip;
  public AudioClip Click_Item_AudioClip;
  public AudioClip Door_Locked_AudioClip;
  public AudioClip Click_Password_Button_AudioClip;
  public AudioClip Fault_AudioClip;
  public AudioClip Error_AudioClip;
  public AudioClip Light_Switch_AudioClip;
  public AudioClip Show_Mission_Paper_AudioClip;
  public AudioClip Open_Door_AudioClip;
  public AudioClip Get_Item_AudioClip;
  public AudioClip Cut_Safety_Box_AudioClip;
  public AudioClip Insert_Card_AudioClip;
  public AudioClip Switch_SecurityBox_AudioClip;
  public AudioClip Accessed_AudioClip;
  public AudioClip Brewing_Mug_Cup_AudioClip;
  public AudioClip Add_Full_Water_AudioClip;
  public AudioClip Candy_Machine_AudioClip;
  public AudioClip Smoke_Cup_audioClip;
  public AudioClip Hot_Cup_audioClip;
  public AudioClip Open_Glasses_Box_AudioClip;
  //チェンネル操作用
  private bool FUsed_Glasses_Flag;
  /// <summary>
  /// The last channel string passed to OnInput_Channel, kept so Used_Glasses can redraw the same
  /// channel with the glasses flag set.
  /// </summary>
  private string FInput_Channel;
  /// <summary>
  /// The texture behind the LCD sprite; it is created and destroyed only in OnInput_Channel, which
  /// frees the previous one before making a new one.
  /// </summary>
  private Texture2D FLCD_Texture;
  //SE
  public AudioClip Show_Key_AudioClip;
  //SE
  public AudioClip Open_SecurityBox_AudioClip;
  //SE
  public AudioClip Cabinet_AudioClip;
  //------------------------------------------------------------------
  //ゲーム画面をプレハブか呼び出す
  //------------------------------------------------------------------
  //シングルトンインスタンス
  public static TScreens Instance {
    // Looks up the TScreens component on the object named "Screens" on first use and caches it;
    // Awake does not set the cache, so access goes through this getter or Off.
    get {
      //nullチェック
      if (FInstance == null) {
        //インスタンスを設定する
        FInstance = THelper.Get_Component<TScreens>("Screens");
      }
      return FInstance;
    }
  }
  //表示中チェック
  public static bool Is_Active {
    // Does no lookup: it returns false until Instance or Off has cached the component, even if the
    // object is already active.
    get {
      //nullチェック
      if (FInstance == null) return false;
      //表示状態を返す
      return FInstance.gameObject.activeSelf;
    }
  }
  //削除
  public static void Off() {
    //nullチェック
    if (FInstance == null) {
      //インスタンスを設定する
      FInstance = THelper.Get_Component<TScreens>("Screens");
      // If no "Screens" object is found there is nothing to hide, so it returns without error.
      if (FInstance == null) return;
    }
    //オフ
    FInstance.gameObject.SetActive(false);
  }

  /// <summary>
  /// FindObjectsOfTypeAll also returns inactive objects, so panels that start hidden are still
  /// indexed; the dictionary must be full before Open is called.
  /// </summary>
  void Awake () {
    //画面一覧を構築
    TScreen[] objs = (TScreen[])Resources.FindObjectsOfTypeAll(typeof(TScreen));
    foreach(TScreen obj in objs) {
      // The key is the name before the first underscore, e.g. an object named "02-03_X" is stored
      // as "02-03"; a name with no underscore is stored whole.
      string[] strs = obj.name.Split('_');
      // When two panels share a key, the first one returned is kept and the later ones are never
      // shown or hidden by Open.
      if (!Screen_Dict.ContainsKey(strs[0])) {
        Screen_Dict[strs[0]] = obj;
      }
    }
    //押したときに表示される丸
    Button_Click_Spr = THelper.GetChild_Component<SpriteRenderer>(gameObject, "Button_Click_Spr");
  }
	
	void Start () {
	}

  /// <summary>
  /// Clears the saved progress before opening "17", so Open resolves that id from the cleared
  /// values rather than from an earlier session.
  /// </summary>
  public void Start_New_Game() {
    //初期化
    TGameData.Instance.Clear();
    //最初のパネル
    Open("17");
    //指定パネルを再表示する
    Start_Game();
  }

  /// <summary>
  /// The saved Open_Name is an already resolved id such as "09-01", which matches no case in Open's
  /// switch and so is reopened unchanged.
  /// </summary>
  public void Continue_Game() {
    //広告議事表示する
    THelper.Show_Admob_InterstitialAd(true, true);
    //最後に表示したパネル
    Open(TGameData.Instance.Open_Name);
    //指定パネルを再表示する
    Start_Game();
  }

  //指定パネルを再表示する
  private void Start_Game() {
    //BGM
    THelper.PlayMusic("Bgm/Game", 0f, 0f, true);
    //位置初期化
    transform.position = Vector3.zero;
    //アイテム初期化
    TItem_Plane.Instance.Update_Item();
    //押した丸を消す
    Button_Click_Spr.gameObject.SetActive(false);
    //ゲーム画面Mask
    RectTransform rtransform = TGame_Plane.Instance.GetComponent<RectTransform>();
    // Sets the vertical offset of this object from the game plane's RectTransform, divided by 100.
    // Example: width 800, height 600, anchored y 0 gives (0 - 300 + 400) / 100 = 1; when width is
    // not greater than height, anchored y 50 gives 0.5.
    Rect rec = rtransform.rect;
    if (rec.width > rec.height) {
      //縦
      Instance.transform.position = new Vector3(0f, (rtransform.anchoredPosition.y - rec.height / 2f + rec.width / 2f)/ 100f, 0f);
    }
    else {
      //横または同じ位置
      Instance.transform.position = new Vector3(0f, rtransform.anchoredPosition.y / 100f, 0f);
    }
    //ゲーム初画面を裏画面に送る
    TGame_Plane.Off();
    //アイテム画面を出す
    TItem_Plane.Instance.Show();
    //プレハブを表示状態にする
    gameObject.SetActive(true);
  }

  //表示
  public void Show() {
    gameObject.SetActive(true);
  }

  /// <summary>
  /// Play time grows by the frame time every frame while this object is active, except while the
  /// congratulations plane is showing.
  /// </summary>
  void Update() {
    //クリア後はプレイ時間の加算停止
    if (TCongratulations_Plane.Is_Active) return;
    //プレイ時間の更新
    TGameData.Instance.Play_Time += Time.deltaTime;
  }

  //--------------------------------------------------------
  //ゲーム画面の管理
  //--------------------------------------------------------
  //開いている画面名の取得
  public string Open_Name {
    get {
      return FOpen_Name;
    }
  }

  //指定画面を開く
  public void Open(string _name) {
    // Every screen change drops the glasses effect, so the hidden channel image in OnInput_Channel
    // needs Used_Glasses on the current TV screen.
    FUsed_Glasses_Flag = false;
    //指定画面名より正しいパネルを表示する
    switch(_name) {
      case "00":
        if (TGameData.Instance.Door == 1) {
          _name = "00-03";
        }
        else if (TGameData.Instance.Door_Light == 1) {
          _name = "00-00";
        }
        else {
          _name = "00-04";
        }
        break;
      case "01":
        if (TGameData.Instance.Clock_Item == 0) {
          _name = "01-00";
        } else {
          _name = "01-01";
        }
        break;
      case "02":
        if (TGameData.Instance.SecurityBox == 2) {
          _name = "02-01";
        }
        else {
          _name = "02-00";
        }
        break;
      case "03":
        if (TGameData.Instance.Utility_Knife_Item == 1) {
          _name = "03-01";
        }
        else {
          _name = "03-00";
        }
        break;
      case "04":
        _name = "04-00";
        break;
      case "05":
        break;
      case "06":
        _name = "06-00";
        break;
      case "07":
        _name = "07-00";
        break;
      case "08":
        if (TGameData.Instance.Water_Bottle_Item == 1) {
          _name = "08-01";
        } else {
          _name = "08-00";
        }
        break;
      case "09":
        if (TGameData.Instance.Full_Water == 0) {
          if (TGameData.Instance.Mug_Cup_Item == 0 || TGameData.Instance.Mug_Cup_Item == 1) {
            _name = "09-00";
          }
          else {
            _name = "09-09";
          }
        }
        else {
          if (TGameData.Instance.Mug_Cup_Item == 0 || TGameData.Instance.Mug_Cup_Item == 1) {
            _name = "09-01";
          }
          else {
            _name = "09-10";
          }
        }
        break;
      case "10":
        _name = "10-00";
        break;
      case "11":
        if (TGameData.Instance.Chamber_Door == 1) {
          _name = "11-01";
        }
        else {
          _name = "11-00";
        }
        break;
      case "12":
        Debug.Log(TGameData.Instance.Screwdriver_Item);
        if (TGameData.Instance.Coin_Item == 2) {
          _name = "12-01";
        }
        else {
          _name = "12-00";
        }
        break;
      case "13":
        _name = "13-00";
        break;
      case "14":
        // The inner chain handles only Safety_Box values 0 to 3; any other value leaves the name
        // as "14", which is shown only if a panel has that key.
        if(TGameData.Instance.Chamber_Door_Light == 1) {
          if (TGameData.Instance.Safety_Box == 0) {
            _name = "14-01";
          } else if (TGameData.Instance.Safety_Box == 1) {
            _name = "14-08";
          } else if (TGameData.Instance.Safety_Box == 2) {
            _name = "14-12";
          } else if (TGameData.Instance.Safety_Box == 3) {
            _name = "14-09";
          }
        }
        else {
          _name = "14-00";
        }
        break;
      case "15":
        // Opening "15" has a side effect: a knife state of 0 becomes 1, which later makes
        // Open("03") choose "03-01".
        if (TGameData.Instance.Utility_Knife_Item == 0 || TGameData.Instance.Utility_Knife_Item == 1){
          if (TGameData.Instance.Utility_Knife_Item == 0) {
            TGameData.Instance.Utility_Knife_Item = 1;
          }
          _name = "15-00";
        }
        else {
          _name = "15-01";
        }
        break;
      case "16":
        Debug.Log(TGameData.Instance.Full_Water + ":" + TGameData.Instance.Mug_Cup_Item);
        // Full_Water 0, 1 and 2 each pick a group and Mug_Cup_Item picks the panel within it.
        // Example: Full_Water 2 with Mug_Cup_Item 3 gives "16-07", while Mug_Cup_Item 2 falls to
        // the default "16-04"; any other Full_Water leaves "16".
        if (TGameData.Instance.Full_Water == 0) {
          switch (TGameData.Instance.Mug_Cup_Item) {
            case 0:
            case 1:
              _name = "16-00"; break;
            default:
              _name = "16-01"; break;
          }
        }
        else if (TGameData.Instance.Full_Water == 1) {
          switch (TGameData.Instance.Mug_Cup_Item) {
            case 0:
            case 1:
            _name = "16-02"; break;
            default:
             _name = "16-03"; break;
          } 
        }
        else if (TGameData.Instance.Full_Water == 2) {
          switch (TGameData.Instance.Mug_Cup_Item) {
            case 0:
            case 1:
              _name = "16-05"; break;
            case 3:
              _name = "16-07"; break;
            case 4:
              _name = "16-08"; break;
            case 5:
              _name = "16-06"; break;
            default:
              _name = "16-04"; break;
          }
        }
        break;
      case "17":
        // After Display_Mission_Paper sets Mission_Paper_Item to 1, "17" resolves to "17-01" only
        // while Mug_Cup_Item is still 0, and to "17-02" after that.
        if (TGameData.Instance.Mission_Paper_Item == 1) {
          if (TGameData.Instance.Mug_Cup_Item == 0) {
            _name = "17-01";
          } else {
            _name = "17-02";
          }
        }
        else {
          _name = "17-00";
        }
        break;
      case "18":
        _name = "18-00";
        break;
    }
    //保存
    FOpen_Name = _name;
    // Saving the resolved id lets Continue_Game reopen the exact variant later.
    TGameData.Instance.Open_Name = FOpen_Name;

    //指定パネル以外の表示を消す
    foreach (KeyValuePair<string, TScreen> pair in Screen_Dict) {
      // Exactly one panel, the one whose key equals the resolved id, is shown and all others are
      // hidden; if no key matches, every panel is hidden.
      if (pair.Key == FOpen_Name) {
        //開くパネル
        FScreen = pair.Value;
        FScreen.GetComponent<TScreen>().Show();
      } else {
        //が閉じるパネル
        pair.Value.GetComponent<TScreen>().Hide();
      }
    }
    //必要なら指定パネル表示時の設定
    //金庫を開けて中を見る
    if (FOpen_Name == "02-03") {
      // These panels have their own component whose Show runs after the generic TScreen.Show
      // above, and only when FScreen is the panel just matched.
      FScreen.GetComponent<TScreen_02_03>().Show();
    }
    //パスワード入力
    if (FOpen_Name == "02-02") {
      FScreen.GetComponent<TScreen_02_02>().Show();
    }
    //カメラ本体
    if (FOpen_Name == "11-02") {
      FScreen.GetComponent<TScreen_11_02>().Show();
    }
    //金庫を開けて中を見る
    if (FOpen_Name == "14-10") {
      FScreen.GetComponent<TScreen_14_10>().Show();
    }
    //カードキーを使う
    if (FOpen_Name == "14-11") {
      FScreen.GetComponent<TScreen_14_11>().Show();
    }
    //資料
    if (FOpen_Name == "17-01") {
      FScreen.GetComponent<TScreen_17_01>().Show();
    }
    //防犯カメラモニター
    if (FOpen_Name == "07-02") {
      FScreen.GetComponent<TScreen_07_02>().Show();
    }
  }

  //金網を開ける前
  public void PlaySound_Fish_Food() {
    THelper.PlaySound(Fish_Food_AudioClip);
  }

  //開ける金庫前
  public void PlaySound_Open_Safety_Box() {
    THelper.PlaySound(Open_Safety_Box_AudioClip);
  }

  //スイッチ類
  public void PlaySound_Click_Switch() {
    THelper.PlaySound(Click_Switch_AudioClip);
  }

  //アイテムを取る時
  public void PlaySound_Click_Item() {
    THelper.PlaySound(Click_Item_AudioClip);
  }

  //鍵のかかったドアを開ける
  public void PlaySound_Door_Locked() {
    THelper.PlaySound(Door_Locked_AudioClip);
  }

  //金庫密室開いている時のパスワードキー入力
  public void PlaySound_Click_Password_Button() {
    THelper.PlaySound(Click_Password_Button_AudioClip);
  }

  //そことは違う
  public void PlaySound_Fault() {
    THelper.PlaySound(Fault_AudioClip);
  }

  //間違い
  public void PlaySound_Error() {
    THelper.PlaySound(Error_AudioClip);
  }

  //照明のスイッチ
  public void PlaySound_Light_Switch() {
    THelper.PlaySound(Light_Switch_AudioClip);
  }

  //資料表示
  public void PlaySound_Show_Mission_Paper() {
    THelper.PlaySound(Show_Mission_Paper_AudioClip);
  }

  //アイテムを取る音
  public void PlaySound_Get_Item() {
    THelper.PlaySound(Get_Item_AudioClip);
  }

  //切断ボタン
  public void PlaySound_Cut_Safety_Box() {
    THelper.PlaySound(Cut_Safety_Box_AudioClip);
  }

  //カードキー挿すとき
  public void PlaySound_Insert_Card() {
    THelper.PlaySound(Insert_Card_AudioClip);
  }

  //防犯カメラモニターのスイッチ
  public void PlaySound_Switch_SecurityBox() {
    THelper.PlaySound(Switch_SecurityBox_AudioClip);
  }

  //防犯カメラボックスを触る
  public void PlaySound_Accessed() {
    THelper.PlaySound(Accessed_AudioClip);
  }

  //コーヒーを作る
  public void PlaySound_Brewing_Mug_Cup() {
    THelper.PlaySound(Brewing_Mug_Cup_AudioClip);
  }

  //ウォーターサーバーに水を入れる
  public void PlaySound_Add_Full_Water() {
    THelper.PlaySound(Add_Full_Water_AudioClip);
  }

  //--------------------------------------------------------
  //操作
  //--------------------------------------------------------
  //資料
  public void Display_Mission_Paper() {
    //資料を表示する
    TGameData.Instance.Mission_Paper_Item = 1;
    //資料のあるパネルへ
    Open("17");
    //資料表示           
    FScreen.GetComponent<TScreen_17_01>().Display_Mission_Paper();
  }

  //ペットボトルゲット
  public void Get_Water_Bottle_Item() {
    //ボトルを取る効果音
    PlaySound_Get_Item();
    //ボトルを消す
    TItem_Plane.Instance.Set_Item(-1, 2);
    //ボトルを入手
    TGameData.Instance.Water_Bottle_Item = 1;
    //空のボトルが落ちているロビーへ
    Instance.Open("08-03");
  }

  //眼鏡入手
  public void Get_Glasses_Item() {
    //眼鏡を手に入れる
    PlaySound_Get_Item();
    //眼鏡入手
    TItem_Plane.Instance.Set_Item(-1, 7);
    // Each Get_ method follows the same order: sound, add the item to the bar, set its TGameData
    // flag, then Open so the chosen screen shows the taken state.
    TGameData.Instance.Glasses_Item = 1;
    //眼鏡入手を表示する
    Instance.Open("07-04");
  }

  //カッターナイフ入手
  public void Get_Utility_Knife_Item() {
    //カッターナイフを手に入れる
    PlaySound_Get_Item();
    //カッターナイフ入手
    TItem_Plane.Instance.Set_Item(-1, 4);
    // State 2 marks the knife as taken, so Open("03") below resolves to "03-00" and a later
    // Open("15") to "15-01".
    TGameData.Instance.Utility_Knife_Item = 2;
    //カッターナイフ入手を表示する
    Instance.Open("03");
  }

  //コイン入手
  public void Get_Coin_Item() {
    //コインを手に入れる
    PlaySound_Get_Item();
    //コイン入手
    TItem_Plane.Instance.Set_Item(-1, 1);
    // The coin moves from 0 to 1 here and to 2 in Coin_Candy_Machine, where Open("12") then gives
    // "12-01".
    TGameData.Instance.Coin_Item = 1;
    //コイン入手を表示する
    Instance.Open("10-02");
  }


  //リモコン入手
  public void Get_RemoteControl_Item() {
    //リモコンを手に入れる
    PlaySound_Get_Item();
    //リモコン入手
    TItem_Plane.Instance.Set_Item(-1, 9);
    TGameData.Instance.RemoteControl_Item = 1;
    //リモコン入手を表示する
    Instance.Open("09-08");
  }

  //湯呑み入手
  public void Get_Mug_Cup_Item() {
    //湯呑みを手に入れる
    PlaySound_Get_Item();
    //湯呑み入手
    TItem_Plane.Instance.Set_Item(-1, 3);
    // Setting 1 here is required by Put_Mug_Cup, which only accepts a cup in state 1.
    TGameData.Instance.Mug_Cup_Item = 1;
    //資料のあるパネルへ
    Instance.Open("17");
  }

  //目覚まし時計入手
  public void Get_Clock_Item() {
    //時計を手に入れる
    PlaySound_Get_Item();
    //時計入手
    TItem_Plane.Instance.Set_Item(-1, 10);
    // With Clock_Item now 1, Open("01") resolves to "01-01".
    TGameData.Instance.Clock_Item = 1;
    //入手時の表示
    Instance.Open("01");
  }

  //金庫切断
  public void Cut_Safety_Box() {
    //カッターナイフを使っていますか？
    if (TGameData.Instance.Select_Item_No == 4) {
      //カッターナイフの消費
      PlaySound_Get_Item();
      // The knife is removed only when it is the selected item; any other selection gets the
      // circle effect and changes nothing.
      TItem_Plane.Instance.Clr_Item(4);
      PlaySound_Cut_Safety_Box();
      //切れる表示
      TGameData.Instance.Safety_Box = 1;
      //切れる表示を表示する
      Open("14-03");
    }
    else {
      Show_Circle_Image();
    }
  }

  //ガチャガチャ
  public void Coin_Candy_Machine() {
    //コインを使っていますか？
    if (TGameData.Instance.Select_Item_No == 1) {
      //出てくる表示
      THelper.PlaySound(Candy_Machine_AudioClip);
      PlaySound_Get_Item();
      // Setting 2 before Open("12") is what makes that id resolve to "12-01".
      TGameData.Instance.Coin_Item = 2;
      TItem_Plane.Instance.Clr_Item(1);
      //ドライバーを入手した画面へ
      Open("12");
    }
    else {
      Show_Circle_Image();
    }
  }

  //コーヒー置く
  public void Put_Mug_Cup() {
    //湯呑みを使っていますか？
    if (TGameData.Instance.Select_Item_No == 3 && TGameData.Instance.Mug_Cup_Item == 1) {
      //コーヒーを入手した効果音
      if (TGameData.Instance.Full_Water == 0) {
        // With no water in the server the cup goes to state 2; otherwise to 3. Open("16") then
        // gives "16-01" for Full_Water 0, and "16-07" for 3 once Full_Water is 2.
        PlaySound_Get_Item();
        //水入手
        TGameData.Instance.Mug_Cup_Item = 2;
      } else {
        PlaySound_Brewing_Mug_Cup();
        //コーヒー入手
        TGameData.Instance.Mug_Cup_Item = 3;
      }
      TItem_Plane.Instance.Clr_Item(3);
      //コーヒー入手を表示する
      Open("16");
    }
    else {
      Show_Circle_Image();
    }
  }

  //ペットボトル水入れる
  public void Put_Water_Bottle() {
    //ペットボトルを使っていますか？
    if (TGameData.Instance.Select_Item_No == 2 && TGameData.Instance.Full_Water == 0) {
      //ペットボトル入れろ効果音
      PlaySound_Add_Full_Water();
      // Full_Water goes 0 to 1 here and 1 to 2 in Full_Water_OK; this method accepts the bottle
      // only at 0.
      TGameData.Instance.Full_Water = 1;
      TItem_Plane.Instance.Clr_Item(2);
      //水を淹れる表示を表示する
      Open("16");
    }
    else {
      Show_Circle_Image();
    }
  }

  //満水OK
  public void Full_Water_OK() {
    //ペットボトル入れろ効果音
    PlaySound_Get_Item();
    //ペットボトル入れるき表示
    TGameData.Instance.Full_Water = 2;
    //水を淹れる表示を表示する
    Open("16");
  }

  //コーヒー(カップ内)
  public void Add_Cup_Water() {
    //コーヒーを入手した効果音
    PlaySound_Brewing_Mug_Cup();
    // Cup states 3, 4 and 5 each choose their own panel in Open("16") once Full_Water is 2.
    TGameData.Instance.Mug_Cup_Item = 3;
    Open("16");
  }

  //指定場所に空のカップ焦げ
  public void Smoke_Cup() {
    //焦げる効果音
    THelper.PlaySound(Smoke_Cup_audioClip);
    TGameData.Instance.Mug_Cup_Item = 4;
    //焦げた状態
    Open("16");
  }

  //指定場所に空のカップ焦げ
  public void Hot_Cup() {
    //焦げてる効果音
    THelper.PlaySound(Hot_Cup_audioClip);
    PlaySound_Get_Item();
    // State 5 is also what lets channel "027" show its special image in OnInput_Channel.
    TGameData.Instance.Mug_Cup_Item = 5;
    //焦げた状態
    Open("16");
  }

  //正しくない時マウスイメージを光らせる
  public void Show_Circle_Image() {
    // Three circles are shown at the pointer position, with second arguments 0, 0.1 and 0.2.
    TCircles.Instance.Show(Input.mousePosition, 0f);
    TCircles.Instance.Show(Input.mousePosition, 0.1f);
    TCircles.Instance.Show(Input.mousePosition, 0.2f);
  }
  
  //メガネケース開く
  public void Open_Glasses_Box() {
    //カバンに触って取る効果音
    THelper.PlaySound(Open_Glasses_Box_AudioClip);
    PlaySound_Get_Item();
    TGameData.Instance.Glasses_Box_Item = 1;
    //ケースから眼鏡を入手した画面へ
    Open("07-03");
  }

  //リモコン使用
  public void Used_RemoteControl() {
    // The screen change runs inside the fade callback, while TItem_Info_Plane.Off below runs at
    // once after Fader_In is called. Door_Light 0 picks "04-02" and any other value "04-01", the
    // two ids OnInput_Channel acts on.
    TGame_Plane.Instance.Fader_In(()=>{
      if (TGameData.Instance.Door_Light == 0) {
        Open("04-02");
      } else {
        Open("04-01");
      }
      //使用した画面へ
      TRemoteControl_Plane.Instance.Show();
      TGame_Plane.Instance.Fader_Out(null, 0.5f);
    }, 0.5f);
    //使っている間操作不能
    TItem_Info_Plane.Off();
  }

  //照明ON
  public void Switch_Door_Light() {
    PlaySound_Light_Switch();
    // Any value other than 0 becomes 0, so the light only ever moves between 0 and 1 here; the new
    // value 0 opens "00-02" and 1 opens "00-01".
    TGameData.Instance.Door_Light = (TGameData.Instance.Door_Light == 0) ? 1 : 0;
    //電源ON
    if (TGameData.Instance.Door_Light == 0) {
      Open("00-02");
    }
    //電源OFF
    else {
      Open("00-01");
    }
  }

  //SUNGLASSの眼鏡をかける
  public void Used_Glasses() {
    // The flag is set only when the fade callback finds a TV screen open, and the last channel is
    // then redrawn so the glasses take effect at once.
    TGlasses_Plane.Instance.Show(() => {
      TGame_Plane.Instance.Fader_In(()=>{
        TGame_Plane.Instance.Fader_Out(null, 0.5f);
        if(Instance.Open_Name == "04-01" || Instance.Open_Name == "04-02") {
          FUsed_Glasses_Flag = true;
          OnInput_Channel(FInput_Channel);
        }
      }, 0.5f);
    });
  }

  //画面チャネル変更
  public void OnInput_Channel(string _str) {
    // Stored before the screen check, so a channel entered on another screen is still the one
    // Used_Glasses redraws.
    FInput_Channel = _str;
    //チャネル番号に使っているスプリントの検索
    SpriteRenderer sprite = null;
    //電源ON
    if (Open_Name == "04-01") {
      // Both TV ids use the same child sprite; on any other screen the sprite stays null and
      // nothing is changed.
      sprite = THelper.GetChild_Component<SpriteRenderer>(gameObject, "LCD");
    }
    //電源OFF
    if (Open_Name == "04-02") {
      sprite = THelper.GetChild_Component<SpriteRenderer>(gameObject, "LCD");
    }
    //画像差し換え
    if (sprite != null) {
      // The noise component is switched off when Door_Light is 0 and on for any other value.
      _2dxFX_NoiseAnimated noise = sprite.GetComponent<_2dxFX_NoiseAnimated>();
      //照明が消えている場合は画像を表示できない
      if(TGameData.Instance.Door_Light == 0) {
        noise.enabled = false;
      } else {
        noise.enabled = true;
      }
      //リソースから画像を読み出す
      TextAsset texture_asset = null;
      //砂嵐
      if(FInput_Channel == "000") {
        // "000" loads a fixed asset and skips the ad call in the numbered branch.
        texture_asset = Resources.Load<TextAsset>("Jpeg_Data/Lcd_00");
      }
      //隠し通路表示
      else if(_str == "027" && TGameData.Instance.Mug_Cup_Item == 5) {
        //チャンネルに027を合わせるとメガネをかけた時パスワードを表示
        if (FUsed_Glasses_Flag && Open_Name == "04-02") {
          // The hidden image needs channel "027", cup state 5, the glasses flag and screen
          // "04-02"; it also records Show_Chamber_Door_Password as 1. On "04-01" or without
          // glasses the other "027" image is used.
          PlaySound_Get_Item();
          TGameData.Instance.Show_Chamber_Door_Password = 1;
          texture_asset = Resources.Load<TextAsset>("Jpeg_Data/CH027_Pass");
        }
        //メガネをしていない時
        else {
          texture_asset = Resources.Load<TextAsset>("Jpeg_Data/CH027_NoPass");
        }
      }
      //通常の画面
      else {
        // TryParse leaves 0 for text that is not a number, so such input loads Bg00. The value
        // wraps at 18: "045" gives 45 % 18 = 9 and loads "Jpeg_Data/Bg09".
        int num = 0;
        int.TryParse(FInput_Channel, out num);
        num %= 18;
        string file = string.Format("Jpeg_Data/Bg{0:00}", num);
        texture_asset = Resources.Load<TextAsset>(file);
        //テレビのチャネルを変更する度に広告を表示する
        THelper.Show_Admob_InterstitialAd(true, true);
      }
      //画像を差し替える
      if (texture_asset != null) {
        //画像を取り出す
        byte[] bytes = texture_asset.bytes;
        //表示して古いのは解放
        if(FLCD_Texture != null) {
          // The old sprite and texture are destroyed only after the first load, so the sprite set
          // up in the scene is replaced but not destroyed. The new 2x2 texture is resized by
          // LoadImage to the decoded image, and the sprite covers the whole image with a centered
          // pivot.
          Destroy(sprite.sprite);
          Destroy(FLCD_Texture);
        }
        //初期化
        FLCD_Texture = new Texture2D(2, 2);
        // ここがメインの処理。byte配列からテクスチャを生成
        FLCD_Texture.LoadImage(bytes);
        // テクスチャサイズからスプライトを再生成して差し替え
        sprite.sprite = Sprite.Create(FLCD_Texture, new Rect(0, 0, FLCD_Texture.width, FLCD_Texture.height), new Vector2(0.5f, 0.5f));
      }
    }
  }

  //8:隠された扉を開ける
  public void Open_Chamber_Door() {
    //扉を開ける
    PlaySound_Get_Item();
    THelper.PlaySound(Open_Door_AudioClip);
    // Chamber_Door 1 makes Open("11") resolve to "11-01".
    TGameData.Instance.Chamber_Door = 1;
    //プラグと電池は１回しか使わせない
    TItem_Plane.Instance.Clr_Item(7);
    TItem_Plane.Instance.Clr_Item(9);
    //広告表示する
    THelper.Show_Admob_InterstitialAd(true, true);
    //開いた扉を表示する
    Open("11");
  }

  //18:カードキーを使う
  public void Insert_Card() {
    //カードキーを使っていますか？
    if (TGameData.Instance.Select_Item_No == 11) {
      // Open is given the full id "14-11", which bypasses the switch and triggers
      // TScreen_14_11.Show.
      TGameData.Instance.Insert_Card = 1;
      TItem_Plane.Instance.Clr_Item(11);
      //挿す音
      PlaySound_Insert_Card();
      PlaySound_Get_Item();
      Open("14-11");
    }
    else {
      Show_Circle_Image();
    }
  }

  //19:開けた場合の次画面
  public void Open_Safety_Box() {
    // Safety_Box 2 is what a later Open("14") with the light on resolves to "14-12".
    PlaySound_Open_Safety_Box();
    PlaySound_Get_Item();
    //開けた動作
    TGameData.Instance.Safety_Box = 2;
    //開けた動作表示
    Open("14-04");
  }

  //21:金網用の餌を使う
  public void Used_Fish_Food() {
    //金網用の餌を使っていますか？
    if (TGameData.Instance.Select_Item_No == 5) {
      PlaySound_Fish_Food();
      //金網用の餌使用表示
      Open("10-04");
    }
    else {
      Show_Circle_Image();
    }
  }

  //22:鍵の獲得
  public void Get_Fish_Food() {
    // Safety_Box 3 makes later Open("14") calls with the light on resolve to "14-09".
    PlaySound_Get_Item();
    //密室を開けた状態を保持
    TGameData.Instance.Safety_Box = 3;
    //餌を消す
    TItem_Plane.Instance.Set_Item(-1, 5);
    //鍵の表示画面へ
    Open("14-05");
  }

  //23:金網に向かって操作する
  public void Search_Fish_Food() {
    THelper.PlaySound(Show_Key_AudioClip);
    //金網に向かって操作表示
    Open("10-05");
  }

  //24:鍵の入手
  public void Get_Key() {
    //餌の入手効果音
    PlaySound_Get_Item();
    // The item in slot 5 is removed and item 6 added; Search_Door and Open_Cabinet(1) check for 6
    // as the selected item.
    TGameData.Instance.Key_Item = 1;
    //餌を消す
    TItem_Plane.Instance.Clr_Item(5);
    //鍵獲得を追加
    TItem_Plane.Instance.Set_Item(-1, 6);
    //鍵を獲得した状態を表示する
    Open("10-06");
  }

  //25:ドアに向かって見る
  public void Search_Door() {
    //鍵を使っている？
    if (TGameData.Instance.Select_Item_No == 6) {
      //ドライバーを使った場合は消す
      if (TGameData.Instance.Screwdriver_Item != 0) {
        // Item 6 is removed only when Screwdriver_Item is nonzero; Door is set to 1 either way, so
        // Open("00") later resolves to "00-03".
        TItem_Plane.Instance.Clr_Item(6);
      }
      //ドアを開ける表示
      TGameData.Instance.Door = 1;
      THelper.PlaySound(Open_Door_AudioClip);
      Open("00-03");
    }
    else {
      Instance.PlaySound_Door_Locked();
    }
  }

  //エンディング表示
  public void Show_Congratulations(int _idx) {
    // Passes two endings for TCongratulations_Plane to call; both fade in, hide the plane and go
    // to the leaderboard, but only the first shows ads.
    TCongratulations_Plane.Instance.Show(_idx, ()=>{
      //約2分を過ぎると広告を表示する
      TFader_Image.Instance.FaderIn(0.25f, () => {
        TCongratulations_Plane.Instance.Hide();
        //広告を表示する
        TTitle_Manger.Instance.Display_Ads();
        //ハイスコア画面に遷移する
        TTitle_Manger.Instance.OnNext_Disp_LeaderBoard();
      });
    }, ()=>{
      //3分を経過した場合は広告は表示しない
      TFader_Image.Instance.FaderIn(0.25f, () => {
        TCongratulations_Plane.Instance.Hide();
        //ハイスコア画面に遷移する
        TTitle_Manger.Instance.OnNext_Disp_LeaderBoard();
      });
    });
  }

  //カードキー入手
  public void Get_Card_Item() {
    //カードキーを入手した効果音
    PlaySound_Get_Item();
    //カードキー入手
    TGameData.Instance.Card_Item= 1;
    // Item 11 is the one Insert_Card checks for and removes.
    TItem_Plane.Instance.Set_Item(-1, 11);
    //カードキー入手を表示する
    Open("08-09");
  }

  //防犯カメラボックス開く
  public void Open_SecurityBox() {
    //ドライバーを使っていますか？
    if (TGameData.Instance.Select_Item_No == 12) {
      //開ける音
      THelper.PlaySound(Open_SecurityBox_AudioClip);
      TItem_Plane.Instance.Clr_Item(12);
      // SecurityBox moves 0 to 1 here; Switch_SecurityBox then toggles between 1 and 2.
      TGameData.Instance.SecurityBox = 1;
      //防犯カメラボックス開いた表示に出す
      Open("13-02");
    }
    else {
      Show_Circle_Image();
    }
  }

  //防犯カメラボックスのスイッチ押す
  public void Switch_SecurityBox() {
    //押した時
    if (TGameData.Instance.SecurityBox == 1) {
      PlaySound_Switch_SecurityBox();
      // Any value other than 1 goes to 1, so this never returns the box to 0.
      TGameData.Instance.SecurityBox = 2;
      //押した表示に出す
      Instance.Open("13-03");
    }
    else {
      PlaySound_Click_Switch();
      TGameData.Instance.SecurityBox = 1;
      //防犯カメラボックス開いた表示に出す
      Instance.Open("13-02");
    }
  }

  //ドライバー入手
  public void Get_Screwdriver_Item() {
    //ドライバーを手に入れる
    PlaySound_Get_Item();
    //ドライバー入手
    TItem_Plane.Instance.Set_Item(-1, 12);
    TGameData.Instance.Screwdriver_Item = 1;
    //入手時の表示
    Instance.Open("09-03");
  }

  //防犯カメラボックスを触る
  public void Touch_SecurityBox() {
    //開いたら操作可能
    if (TGameData.Instance.SecurityBox == 2) {
      // The same SecurityBox value 2 also makes Open("02") resolve to "02-01".
      Open("02-03");
    }
    else {
      Open("02-02");
    }
  }

  //キャビネットを開ける
  public void Open_Cabinet(int _idx) {
    // Indexes 0 to 5 each open a cabinet view; any other index does nothing and plays no sound.
    switch (_idx) {
      case 0:
        THelper.PlaySound(Cabinet_AudioClip);
        //使った表示に出す
        Instance.Open("09-02");
        break;
      case 1:
        //鍵が手に入ったら開ける
        if (TGameData.Instance.Select_Item_No == 6) {
          THelper.PlaySound(Cabinet_AudioClip);
          // Needs item 6 selected; the screen then depends on Screwdriver_Item, with 0 giving
          // "09-11" and any other value "09-03".
          if (TGameData.Instance.Screwdriver_Item == 0) {
            PlaySound_Accessed();
            //すでに使った表示へ行かない
            Instance.Open("09-11");
          } else {
            //使った表示に出す
            Instance.Open("09-03");
          }
        }
        else {
          //鍵をアクセスできない音
          PlaySound_Door_Locked();
        }
        break;
      case 2:
        THelper.PlaySound(Cabinet_AudioClip);
        //使った表示に出す
        Instance.Open("09-04");
        break;
      case 3:
        THelper.PlaySound(Cabinet_AudioClip);
        //使った表示に出す
        Instance.Open("09-05");
        break;
      case 4:
        THelper.PlaySound(Cabinet_AudioClip);
        //使った表示に出す
        Instance.Open("09-06");
        break;
      case 5:
        THelper.PlaySound(Cabinet_AudioClip);
        // RemoteControl_Item 0 gives "09-07", and any other value "09-08", the same screen
        // Get_RemoteControl_Item opens.
        if (TGameData.Instance.RemoteControl_Item == 0) {
          //使った表示に出す
          Instance.Open("09-07");
        } else {
          //使った表示に出す
          Instance.Open("09-08");
        }
        break;
    }
  }
}
