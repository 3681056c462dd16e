using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Security.Cryptography;
#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.Callbacks;
using UnityEditor.Events;
#endif

/// <summary>
/// ゲームの通知プレーン
/// </summary>
public class TEscape_Plane : MonoBehaviour
{
    private static TEscape_Plane FInstance;
    private Image  Info_Image;
    private Button OK_Button;
    private Text OK_Text;

    public Sprite[] Sprite_Image_ary;
    private float FAction_Time0;
    private float FAction_Time1;
    public AudioClip Show_AudioClip;
    private int FIndex;

    public TEscape_Plane()
    {
    }
    public static TEscape_Plane Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = THelper.Get_Component<TEscape_Plane>("Escape_Plane");
            }
            return FInstance;
        }
    }

    public static bool Is_Active
    {
        get
        {
            if (FInstance == null)
            {
                return false;
            }
            return FInstance.gameObject.activeSelf;
        }
    }
    public static void Off()
    {
        if (FInstance == null)
        {
            FInstance = THelper.Get_Component<TEscape_Plane>("Escape_Plane");
            if (FInstance == null)
            {
                return;
            }
        }
        FInstance.gameObject.SetActive(false);
    }
    void Awake()
    {
        Info_Image = THelper.GetChild_Component<Image>(gameObject, "Info_Image");
        OK_Text    = THelper.GetChild_Component<Text>(gameObject, "OK_Text");
        OK_Button  = THelper.GetChild_Component<Button>(gameObject, "OK_Button");
        OK_Button.onClick.AddListener(() =>
        {
            Hide();
            TScreens.Instance.Show_Congratulations(FIndex);
        });
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (FAction_Time1 > 0.0f)
        {
            FAction_Time1 -= Time.deltaTime;
            if (FAction_Time1 < 0.0f)
            {
                FAction_Time1 = 0.0f;
            }
            float RP = 1.0f - (FAction_Time1 / FAction_Time0);
            Info_Image.transform.localScale = Vector3.one * Mathfx.easeOutElastic(0f, 1f, RP);
            if (FAction_Time1 == 0.0f)
            {
                Info_Image.transform.localScale = Vector3.one;
            }
        }
    }
    public void Show(int _idx)
    {
        FIndex  = _idx;
        // OKボタンの2次バージョン。キーを読み込む暇が無いので直接記述する
        OK_Text.text = TText_Datas.Instance.Get_Menu_Text(_idx == 1 ? 30 : 35);
        THelper.PlaySound(Show_AudioClip);
        FAction_Time0 = FAction_Time1 = 0.5f;
        RectTransform rt = gameObject.GetComponent<RectTransform>();
        rt.anchorMax   = new Vector2(1.0f, 1.0f);
        rt.anchorMin   = new Vector2(0.0f, 0.0f);
        rt.offsetMax   = new Vector2(0.0f, -128.0f);
        rt.offsetMin   = new Vector2(0.0f, 300.0f);
        Info_Image.sprite = Sprite_Image_ary[_idx];
        Info_Image.rectTransform.anchoredPosition = new Vector2(0.0f, 64.0f);
        Info_Image.rectTransform.localScale = Vector3.zero;
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
