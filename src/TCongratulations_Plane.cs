using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.Callbacks;
using UnityEditor.Events;
#endif

public class TCongratulations_Plane : MonoBehaviour
{
    private static TCongratulations_Plane FInstance;
    private Text   Time_Text;
    private Button Close_Button;
    private Button OK_Button;
    private Text   OK_Button_Text;
    private Image  Picture_Image;
    private Texture2D FPicture_Texture;
    private float FAction_Time0;
    private float FAction_Time1;
    public AudioClip Show_audioClip;
    private Action FOK_CallBack;
    private Action FClose_CallBack;

    public TCongratulations_Plane()
    {
    }
    public static TCongratulations_Plane Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = THelper.Get_Component<TCongratulations_Plane>("Congratulations_Plane");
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
            FInstance = THelper.Get_Component<TCongratulations_Plane>("Congratulations_Plane");
            if (FInstance == null)
            {
                return;
            }
        }
        FInstance.gameObject.SetActive(false);
    }
    void Awake()
    {
        Picture_Image = THelper.GetChild_Component<Image>(gameObject, "Picture_Image");
        Time_Text     = THelper.GetChild_Component<Text>(gameObject, "Time_Text");
        Close_Button  = THelper.GetChild_Component<Button>(gameObject, "Close_Button");
        Close_Button.onClick.AddListener(() =>
        {
            if (FClose_CallBack != null)
            {
                FClose_CallBack();
            }
        });
        OK_Button     = THelper.GetChild_Component<Button>(gameObject, "OK_Button");
        OK_Button.onClick.AddListener(() =>
        {
            if (FOK_CallBack != null)
            {
                FOK_CallBack();
            }
        });
        OK_Button_Text = THelper.GetChild_Component<Text>(gameObject, "OK_Button_Text");
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // 画像
        if (FAction_Time1 > 0.0f)
        {
            FAction_Time1 -= Time.deltaTime;
            if (FAction_Time1 < 0.0f)
            {
                FAction_Time1 = 0.0f;
            }
            float RP = 1.0f - (FAction_Time1 / FAction_Time0);
            Picture_Image.transform.localScale = Vector3.one * Mathfx.easeOutElastic(0f, 1f, RP);
            if (FAction_Time1 == 0.0f)
            {
                Picture_Image.transform.localScale = Vector3.one;
            }
        }
        Time_Text.gameObject.SetActive((int)(Time.time * 200.0f) % 100 > 20);
    }
    public void Show(int _idx, Action ok_callback, Action close_callback)
    {
        FOK_CallBack    = ok_callback;
        FClose_CallBack = close_callback;
        // 切り替え音
        THelper.StopMusic(0.0f);
        THelper.PlaySound(Show_audioClip);
        FAction_Time0 = FAction_Time1 = 0.5f;
        Time_Text.text = THelper.Print_Timer(TGameData.Instance.Play_Time);
        RectTransform rt = gameObject.GetComponent<RectTransform>();
        rt.anchorMax   = new Vector2(1.0f, 1.0f);
        rt.anchorMin   = new Vector2(0.0f, 0.0f);
        rt.offsetMax   = new Vector2(0.0f, 0.0f);
        rt.offsetMin   = new Vector2(0.0f, 0.0f);
        TextAsset TA = null;
        if (_idx == 0)
        {
            TA = Resources.Load<TextAsset>("Jpeg_Data/Congratulations0");
        }
        else
        {
            TA = Resources.Load<TextAsset>("Jpeg_Data/Congratulations1");
        }
        if (TA != null)
        {
            byte[]    ba  = TA.bytes;
            // The picture of an earlier show is freed before it is replaced.
            if (FPicture_Texture != null)
            {
                Destroy(Picture_Image.sprite);
                Destroy(FPicture_Texture);
            }
            Texture2D tex = FPicture_Texture = new Texture2D(2, 2);
            tex.LoadImage(ba);
            Picture_Image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        gameObject.SetActive(true);
        OK_Button_Text.text = TText_Datas.Instance.Get_Menu_Text(33);
        // リーダーボード作成
        TTitle_Client.Instance.Req_Update_LeaderBoard(_idx, TGameData.Instance.Play_Time);
        TGameData.Instance.Clear();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
