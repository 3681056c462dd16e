/*
 * Lazily created singleton that loads the text ini file for the current language from Resources at
 * "text/<LanguageFolder>/Text" into an IniFile. It looks up strings by number in the "Menu" or
 * "Item" section, passing an empty string as the default.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// テキスト ini ファイルを読み込んで管理するクラス。かな漢字とか英語とか
/// </summary>
public class TText_Datas
{
    private static TText_Datas FInstance;
    private IniFile FText_ini;
    public TText_Datas()
    {
        Init();
    }
    public static TText_Datas Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = new TText_Datas();
            }
            return FInstance;
        }
    }
    public void Init()
    {
        // The language folder is read only here, so after a language change Init must be called
        // again to load the matching text.
        TextAsset ini_txt = Resources.Load<TextAsset>(string.Format("text/{0}/Text", TGameData.Instance.LanguageFolder));
        FText_ini = new IniFile();
        FText_ini.Load(ini_txt);
    }
    private string Replace_Str(string _str)
    {
        _str = _str.Replace(":", "：");
        _str = _str.Replace(",", "，");
        _str = _str.Replace(".", "。");
        _str = _str.Replace("?", "？");
        _str = _str.Replace("!", "！");
        return _str;
    }
    public string Get_Menu_Text(int _no)
    {
        string section = "Menu";
        // Keys are the plain decimal number, so entry 33 is looked up under the key "33".
        string key = string.Format("{0}", _no);
        string ret = FText_ini.GetValue_AsString(section, key, string.Empty);
        return ret;
    }
    public string Get_Item_Text(int _level)
    {
        string section = "Item";
        string key = string.Format("{0}", _level);
        string ret = FText_ini.GetValue_AsString(section, key, string.Empty);
        return ret;
    }
}
