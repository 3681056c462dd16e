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

/// <summary>
/// ゲームの通知プレーン
/// </summary>
public class TGlasses_Plane : MonoBehaviour
{
    private static TGlasses_Plane FInstance;
    private Animation FSelf_Animation;
    private Action  FAction_callback;
    public TGlasses_Plane()
    {
    }
    public static TGlasses_Plane Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = THelper.Get_Component<TGlasses_Plane>("Glasses_Plane");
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
            FInstance = THelper.Get_Component<TGlasses_Plane>("Glasses_Plane");
            if (FInstance == null)
            {
                return;
            }
        }
        FInstance.gameObject.SetActive(false);
    }
    void Awake()
    {
        FSelf_Animation = GetComponent<Animation>();
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }
    public void Show(Action _callback = null)
    {
        FAction_callback = _callback;
        gameObject.SetActive(true);
        FSelf_Animation.Play();
    }
    /// <summary>
    /// アニメの終了時に呼ばれる関数
    /// </summary>
    public void OnAnime_Finish()
    {
        if (FAction_callback != null)
        {
            FAction_callback();
        }
        Hide();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
