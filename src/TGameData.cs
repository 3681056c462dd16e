/*
 * Holds per-user game progress in an INI file, plus the UI language in PlayerPrefs. Init must run
 * before the INI-backed members, since FIniFile is null until then. Init builds the path from
 * TUsers.Instance.Owner.Id and loads the file. Most setters write to the GameData section and save
 * at once, but Play_Time and Set_Item change memory only until the next Save.
 */
using System.IO;
using UnityEngine;

public class TGameData
{
  static TGameData FInstance;

  IniFile FIniFile;

  string FFileName;

  /// <summary>
  /// This initial value is never returned, because the getter always overwrites it.
  /// </summary>
  SystemLanguage FSystemLanguage = SystemLanguage.ChineseTraditional;

  public TGameData()
  {
    
  }

  public static TGameData Instance
  {
    get
    {
      if (FInstance == null)
        FInstance = new TGameData();
      return FInstance;
    }  
  }
  
  public SystemLanguage systemLanguage
  {
    // A stored choice wins. Otherwise the device language is kept if it is Simplified Chinese,
    // Traditional Chinese or English, and English is used in every other case. That pick is then
    // stored. For example, a French device gets English on the first read and on every read after.
    get
    {
      if (PlayerPrefs.HasKey("SystemLanguage"))
        FSystemLanguage = (SystemLanguage)PlayerPrefs.GetInt("SystemLanguage");
      else {
        switch(Application.systemLanguage)
        {
          case SystemLanguage.ChineseSimplified:
          case SystemLanguage.ChineseTraditional:
          case SystemLanguage.English:
            FSystemLanguage = Application.systemLanguage;
            break;
          default:
            FSystemLanguage = SystemLanguage.English;
            break;
        }
        
        PlayerPrefs.SetInt("SystemLanguage", (int)FSystemLanguage);
      }
      
      return FSystemLanguage;
    }
    set
    {
      FSystemLanguage = value;
      
      Debug.Log(FSystemLanguage);
      
      
      PlayerPrefs.SetInt("SystemLanguage", (int)value);
    }
  }
  
  /// <summary>
  /// English gives en_US and Simplified Chinese gives zh_CN. Every other value, Traditional Chinese
  /// included, gives zh_TW.
  /// </summary>
  public string LanguageFolder
  {
    get{
      string _file = null;
      
      switch(systemLanguage)
      {
        case SystemLanguage.English: _file = "en_US";break;
        case SystemLanguage.ChineseSimplified: _file = "zh_CN";break;
        default: _file = "zh_TW";break;
      }
      
      return _file;
      
    }
  }

  public IniFile IniFile
  {
    get {
      return FIniFile;
    }
  }
  
  public void Init()
  {
    FIniFile = new IniFile();
    
    // For example, Owner.Id 42 gives temporaryCachePath/user/42/gamedata.txt, so each user has a
    // separate file.
    FFileName = Application.temporaryCachePath + string.Format("/user/{0}/gamedata.txt",TUsers.Instance.Owner.Id);
    
    string _path_name = Path.GetDirectoryName(FFileName);
    
    if (Directory.Exists(_path_name) == false)
      Directory.CreateDirectory(_path_name);

    FIniFile.Load(FFileName);
  }
  
  
  /// <summary>
  /// Empties the in-memory sections and deletes the file on disk.
  /// </summary>
  public void Clear()
  {
    FIniFile.RemoveAllSections();
    File.Delete(FFileName);
  }

  public int  Clock_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Clock_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Clock_Item", value.ToString());
      Save();
    }
  }

  public int  Projector_State
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Projector_State", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Projector_State", value.ToString());
      Save();
    }
  }

  public int  Utility_Knife_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Utility_Knife_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Utility_Knife_Item", value.ToString());
      Save();
    }
  }

  public int  Glasses_Box_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Glasses_Box_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Glasses_Box_Item", value.ToString());
      Save();
    }
  }

  public int  Water_Bottle_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Water_Bottle_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Water_Bottle_Item", value.ToString());
      Save();
    }
  }

  public int  Glasses_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Glasses_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Glasses_Item", value.ToString());
      Save();
    }
  }

  public int  Mission_Paper_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Mission_Paper_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Mission_Paper_Item", value.ToString());
      Save();
    }
  }

  public int Full_Water
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Full_Water", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Full_Water", value.ToString());
      Save();
    }
  }

  public int Chamber_Door
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Chamber_Door", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Chamber_Door", value.ToString());
      Save();
    }
  }

  public int Door
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Door", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Door", value.ToString());
      Save();
    }
  }

  /// <summary>
  /// Defaults to 1 when unset, unlike the other int entries, which default to 0.
  /// </summary>
  public int Door_Light
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Door_Light", 1);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Door_Light", value.ToString());
      Save();
    }
  }

  public int Chamber_Door_Light
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Chamber_Door_Light", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Chamber_Door_Light", value.ToString());
      Save();
    }
  }

  public int Insert_Card
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Insert_Card", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Insert_Card", value.ToString());
      Save();
    }
  }

  public int Mug_Cup_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Mug_Cup_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Mug_Cup_Item", value.ToString());
      Save();
    }
  }

  public int Safety_Box
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Safety_Box", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Safety_Box", value.ToString());
      Save();
    }
  }

  /// <summary>
  /// Stored under the key "Coin" rather than the property name. Key_Item and Card_Item likewise use
  /// "Key" and "Card".
  /// </summary>
  public int Coin_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Coin", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Coin", value.ToString());
      Save();
    }
  }

  public int RemoteControl_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "RemoteControl_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "RemoteControl_Item", value.ToString());
      Save();
    }
  }

  public int Key_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Key", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Key", value.ToString());
      Save();
    }
  }

  public int Card_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Card", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Card", value.ToString());
      Save();
    }
  }

  public int SecurityBox
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "SecurityBox", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "SecurityBox", value.ToString());
      Save();
    }
  }

  public int Screwdriver_Item
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Screwdriver_Item", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Screwdriver_Item", value.ToString());
      Save();
    }
  }

  public int Show_Chamber_Door_Password
  {
    get
    {
      return FIniFile.GetValue_AsInt("GameData", "Show_Chamber_Door_Password", 0);
    }

    set
    {
      FIniFile.SetKeyValue("GameData", "Show_Chamber_Door_Password", value.ToString());
      Save();
    }
  }

  public float  Play_Time
  {
    get
    {
      return FIniFile.GetValue_AsFloat("GameData", "Play_Time", 0);
    }
    
    set
    {
      // There is no Save here, so the time reaches disk only when another setter or Save runs.
      FIniFile.SetKeyValue("GameData", "Play_Time", value.ToString());
    }
  }


  public string Open_Name
  {
    get
    {
      return FIniFile.GetValue_AsString("GameData", "Open_Name", "17-00");
    }
    
    set
    {
      FIniFile.SetKeyValue("GameData", "Open_Name", value);
      Save();
    }
  }

  /// <summary>
  /// Slots 0 through 9 map to the keys Item0 to Item9. Any other index reads as 0.
  /// </summary>
  public int Get_Item(int _idx)
  {
    if (_idx < 0 || _idx > 9)
      return 0;

    return FIniFile.GetValue_AsInt("GameData", string.Format("Item{0}", _idx), 0);
  }

  /// <summary>
  /// Out-of-range indexes are ignored. With no Save, the slot stays in memory only.
  /// </summary>
  public void Set_Item(int _idx, int _item)
  {
    if (_idx < 0 || _idx > 9)
      return;

    FIniFile.SetKeyValue("GameData", string.Format("Item{0}", _idx), _item.ToString());
  }

  public int Select_Item_Idx
  {
    get
    {
      // The default of -1 means no slot is selected.
      return FIniFile.GetValue_AsInt("GameData", "Select_Item_Idx", -1);
    }
    
    set
    {
      FIniFile.SetKeyValue("GameData", "Select_Item_Idx", value.ToString());
      Save();
    }
  }

  /// <summary>
  /// No selection, or an index outside 0 to 9, gives 0. For example, Select_Item_Idx 3 returns the
  /// value stored as Item3.
  /// </summary>
  public int Select_Item_No
  {
    get{
      int _idx = Select_Item_Idx;

      if (_idx < 0 || _idx > 9)
        return 0;

      return Get_Item(_idx);
    }

  }

  public void Save() {
    FIniFile.Save(FFileName);
  }

  /// <summary>
  /// Checks the loaded data, not the disk. It is true when a GameData section exists in memory.
  /// </summary>
  public bool Have_Save_File() {
    return FIniFile.GetSection("GameData") != null;
  }
}
