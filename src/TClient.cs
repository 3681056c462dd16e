/*
 * Client side of a login and profile protocol. Request methods build TBase_Cmd subclasses and hand
 * them to TSend_Cmd.Send_Cmd. Replies come back as a job id plus JSON text into OnCmdEvent, which
 * picks an OnRet_ handler. Each handler deserializes the text with SimpleJson, copies results into
 * TUsers, THelper or TSend_Cmd, and returns a TEventArgs, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TClient {
  /// <summary>
  /// Request classes pass the TReq_ ids to TBase_Cmd, and OnCmdEvent switches on the TRet_ ids.
  /// </summary>
  public class Job_Ids
  {
    public const string TReq_Login = "TReq_Login";
    public const string TRet_Login = "TRet_Login";

    public const string TReq_User_Data = "TReq_User_Data";
    public const string TRet_User_Data = "TRet_User_Data";

    public const string TReq_Update_Login = "TReq_Update_Login";
    public const string TRet_Update_Login = "TRet_Update_Login";

    public const string TReq_Update_ProFile = "TReq_Update_ProFile";
    public const string TRet_Update_ProFile = "TRet_Update_ProFile";
  }

  public const string GUESTPLAYER = "GuestPlayer";
  public const string GOOGLEPLAYER = "GooglePlayer";
  public const string FACEBOOKPLAYER = "FacebookPlayer";
  public const string APPLEPLAYER = "ApplePlayer";

  static TClient FInstance;
  public const string Cmd_Id = "TClient_Service";

  public int Free_Life = 0;
  /// <summary>
  /// Keys are MD5 hashes of urls, not the urls themselves, so both accessors below hash the url the
  /// same way before touching the dictionary.
  /// </summary>
  Dictionary<string, Sprite> FUrl_Sprite_Dict = new Dictionary<string, Sprite>();
  /// <summary>
  /// An empty string means not loaded yet. The getter then reads PlayerPrefs, falling back to
  /// GUESTPLAYER, and keeps the result.
  /// </summary>
  string FBinding_Account = string.Empty;
  public string Binding_Account {
    get {
      if (FBinding_Account == string.Empty)
        FBinding_Account = PlayerPrefs.GetString("Binding_Account", GUESTPLAYER);
      return FBinding_Account;
    }
    // Writes through to PlayerPrefs so the account type survives a restart.
    set {
      FBinding_Account = value;
      PlayerPrefs.SetString("Binding_Account", FBinding_Account);
    }
  }
  public string Binding_Image_Url = string.Empty;
  public string Binding_UID = string.Empty;
  public string Binding_NickName = string.Empty;
  /// <summary>
  /// Every TClient constructed, through Instance or directly, passes its own OnCmdEvent to
  /// TSend_Cmd under Cmd_Id.
  /// </summary>
  public TClient() {
    TSend_Cmd.Add_OnCmdEvent(Cmd_Id, new TSend_Cmd.TOnCmdEvent_Func(OnCmdEvent));
  }
  public static TClient Instance {
    get {
            if (FInstance == null)
                FInstance = new TClient();
            return FInstance;
        }
    }

  /// <summary>
  /// Ids without a case return null, as does a handler that returns null. Those ids include
  /// TRet_Update_Login and every TReq_ id.
  /// </summary>
  public TEventArgs OnCmdEvent(string _job_id, string _str) {
    TEventArgs ea = null;

    switch (_job_id) {
      case Job_Ids.TRet_Login: ea = OnRet_Login(_str); break;
      case Job_Ids.TRet_User_Data: ea = OnRet_User_Data(_str); break;
      case Job_Ids.TRet_Update_ProFile: ea = OnRet_Update_ProFile(_str); break;
    }

    return ea;
  }

  /// <summary>
  /// Returns null both when no entry exists and when a null sprite was stored, so callers cannot
  /// tell the two apart.
  /// </summary>
  public Sprite Get_Url_Sprite(string _url) {
    string _key = THelper.MD5Hash(_url);
    Sprite _spr = null;

    if (FUrl_Sprite_Dict.TryGetValue(_key, out _spr))
      return _spr;

    return null;
  }

  /// <summary>
  /// A non-null sprite replaces any entry already stored under the same url hash; a null one is
  /// stored only where there is none.
  /// </summary>
  public void Add_Url_Sprite(string _url, Sprite _spr) {
    string _key = THelper.MD5Hash(_url);

    if (_spr == null)
      FUrl_Sprite_Dict.TryAdd(_key, _spr);
    else
      FUrl_Sprite_Dict[_key] = _spr;

  
  }

  /// <summary>
  /// Built from the current binding fields and device id. Reading Binding_Account here may load it
  /// from PlayerPrefs.
  /// </summary>
  public void Req_Login() {
    Debug.Log("!!!!");
    TReq_Login _req = new TReq_Login();
    _req.Device_Id = THelper.Get_Device_ID();
    _req.Binding_Account = Binding_Account;
    _req.Binding_UID = Binding_UID;
    _req.Binding_NickName = Binding_NickName;
    _req.Binding_Image_Url = Binding_Image_Url;
    _req.OS = "Android";
    _req.Banners_Id = "YOUR_BANNER_AD_UNIT_ID";
    _req.Intersrisials_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    
    
    
    // The null second argument means login sends no byte payload, unlike Req_Update_ProFile.
    TSend_Cmd.Send_Cmd(_req, null);
  }

  public class TReq_Login : TBase_Cmd {
    public TReq_Login() : base(Cmd_Id, Job_Ids.TReq_Login) {}

    public string Device_Id = null;
    public string Binding_Account = null;
    public string Binding_UID = null;
    public string Binding_NickName = null;
    public string Binding_Image_Url = null;
    public string OS = null;
    public string Banners_Id = null;
    public string Intersrisials_Id = null;
  }

  public class TCmd_User_Data {
    public int Id = 0;
    public string NickName = null;
    public string Image_Url = null;
    public string Country = null;
    public string Login_DateTime = null;
  }

  public class TCmd_User_GameData {
    public int[] Avatar_ary;
    public int Level = 0;
    public int Coin = 0;
    public int Solves = 0;
  }

  public class TRet_Login : TBase_Cmd {
    public TRet_Login() : base(Cmd_Id, Job_Ids.TRet_Login) {}

    public string Session_Id = null;
    public TCmd_User_Data User_Data = null;
    public bool Admin_Flag = false;
    public int Hints = 0;
    public int[] Item_No_ary;
    public int Remove_AD_Flag = 0;
    public long Remove_AD_Time = 0;
    public int Remove_AD_Day = 0;
    public int Select_Item_No = 0;
    public TCmd_User_GameData User_GameData = null;
  }

  /// <summary>
  /// The session id goes to TSend_Cmd, user and item state to TUsers, and ad-removal settings to
  /// THelper. If deserialization yields null, it returns null and changes nothing.
  /// </summary>
  public TEventArgs OnRet_Login(string _str) {
    TRet_Login _ret = SimpleJson.SimpleJson.DeserializeObject<TRet_Login>(_str);

    if (_ret == null)
      return null;

    TSend_Cmd.Session_Id = _ret.Session_Id;
    // TGameData.Init builds its save path from Owner.Id, so it relies on this assignment having
    // run.
    TUsers.Instance.Owner = TUsers.Instance.Decode_Data(_ret.User_Data);
    TUsers.Instance.Admin_Flag = _ret.Admin_Flag;
    TUsers.Instance.Hints = _ret.Hints;
    TUsers.Instance.Select_Item_No = _ret.Select_Item_No;
    TUsers.Instance.Item_No_ary = _ret.Item_No_ary;

    // Any nonzero flag counts as on, so 0 gives false and 1 or 2 give true.
    THelper.Remove_AD_Flag0 = (_ret.Remove_AD_Flag==0)?false:true;
    THelper.Remove_AD_Time = _ret.Remove_AD_Time;
    THelper.Remove_AD_Day = _ret.Remove_AD_Day;
    
    
    
    TEventArgs ea = new TEventArgs(TEventArgs.IDs.Ret_Login);
    return ea;
  }

  public class TReq_User_Data : TBase_Cmd {
    public TReq_User_Data() : base(Cmd_Id, Job_Ids.TReq_User_Data) {}

    public int UId = 0;
  }

  public class TRet_User_Data : TBase_Cmd {
    public TRet_User_Data() : base(Cmd_Id, Job_Ids.TRet_User_Data) {}

    public TCmd_User_Data User_Data = null;
  }

  public void Req_User_Data(int _uid) {
    TReq_User_Data _req = new TReq_User_Data();

    _req.UId = _uid;

    TSend_Cmd.Send_Cmd(_req, null);
  }

  /// <summary>
  /// The event carries the id under "UId" and the decoded user under "Data". It is null when the
  /// reply or its decoded user is null.
  /// </summary>
  public TEventArgs OnRet_User_Data(string _str) {
    TRet_User_Data _ret = SimpleJson.SimpleJson.DeserializeObject<TRet_User_Data>(_str);

    if (_ret == null)
      return null;

    TUser _user = TUsers.Instance.Decode_Data(_ret.User_Data);

    if (_user != null) {
      TEventArgs ea1 = new TEventArgs(TEventArgs.IDs.Ret_User_Data);

      ea1.Add("UId", _user.Id);
      ea1.Add("Data", _user);
      return ea1;
    }

    return null;
  }
  
  public class TReq_Update_ProFile : TBase_Cmd {
    public TReq_Update_ProFile() : base(Cmd_Id, Job_Ids.TReq_Update_ProFile) {}

    public string NickName;
    public int Image_Type;
  }

  public class TRet_Update_ProFile : TBase_Cmd {
    public TRet_Update_ProFile() : base(Cmd_Id, Job_Ids.TRet_Update_ProFile) {}

    public TCmd_User_Data User_Data = null;
  }

  /// <summary>
  /// The image bytes travel as Send_Cmd's second argument beside the request, not as a field of it.
  /// </summary>
  public void Req_Update_ProFile(string _nickname, int _image_type, byte[] _image_bytes) {
    TReq_Update_ProFile _req = new TReq_Update_ProFile();

    _req.NickName = _nickname;
    _req.Image_Type = _image_type;

    TSend_Cmd.Send_Cmd(_req, _image_bytes);
  }

  /// <summary>
  /// It is reached only through OnCmdEvent. The returned event carries just "UId", not the decoded
  /// user.
  /// </summary>
  TEventArgs OnRet_Update_ProFile(string _str) {
    TRet_Update_ProFile _req = SimpleJson.SimpleJson.DeserializeObject<TRet_Update_ProFile>(_str);

    TUser _user = TUsers.Instance.Decode_Data(_req.User_Data);

    TEventArgs ea = new TEventArgs(TEventArgs.IDs.Ret_Update_ProFile);
    ea.Add("UId", _user.Id);

    return ea;
  }
}
