/*
 * Fades a full-plane black Image in or out over a set time, then runs an optional callback.
 * Fader_In or Fader_Out stores the direction, callback and duration and activates the object.
 * Update then counts the remaining time down each frame and sets the alpha from the elapsed
 * fraction. At zero it deactivates the object after a fade-out and calls the callback once.
 * Instance finds the object named Game_Plane on first use, and TCircles uses its RectTransform as
 * the clickable game area.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TGame_Plane : MonoBehaviour
{
    private static TGame_Plane FInstance;

    public static TGame_Plane Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = THelper.Get_Component<TGame_Plane>("Game_Plane");
            }
            return FInstance;
        }
    }
    public static Boolean Is_Active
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
            FInstance = THelper.Get_Component<TGame_Plane>("Game_Plane");
            if (FInstance == null)
            {
                return;
            }
        }
        FInstance.gameObject.SetActive(false);
    }


    private Image FSelf_Image;

    /// <summary>
    /// Black base color whose alpha Update rewrites each frame.
    /// </summary>
    private Color FDefault_Color;

    private System.Action FAction_callback;
    private int FAction_Dir;
    private float FAction_Time0;
    private float FAction_Time1;

    private void Awake()
    {
        FSelf_Image = GetComponent<Image>();
        FDefault_Color = Color.black;
    }
    private void Start()
    {
    }


    private void Update()
    {
        if (FAction_Time1 > 0)
        {
            FAction_Time1 -= Time.deltaTime;

            // Clamping to zero makes p reach exactly 1 and lets the completion check below fire
            // once. For _t 0.5 with 0.2 s elapsed, Time1 is 0.3 and p is 0.4, so alpha is 0.4
            // fading in and 0.6 fading out.
            if (FAction_Time1 < 0)
            {
                FAction_Time1 = 0;
            }

            float p = 1 - (FAction_Time1 / FAction_Time0);

            if (FAction_Dir == 1)
            {
                FDefault_Color.a = p;
                FSelf_Image.color = FDefault_Color;
            }
            else
            {
                FDefault_Color.a = 1 - p;
                FSelf_Image.color = FDefault_Color;
            }

            if (FAction_Time1 == 0)
            {
                if (FAction_Dir == -1)
                {
                    gameObject.SetActive(false);
                }

                if (FAction_callback != null)
                {
                    FAction_callback();
                }
            }
        }
    }

    ///<summary>
    ///淡入 渐渐的什么都看不到
    ///</summary>
    public void Fader_In(System.Action _callback = null, float _t = 0.5f)
    {
        FAction_Dir = 1;
        FAction_callback = _callback;
        FAction_Time1 = FAction_Time0 = _t;
        gameObject.SetActive(true);
    }
    ///<summary>
    ///淡出 渐渐的可以看的更清楚
    ///</summary>
    public void Fader_Out(System.Action _callback = null, float _t = 0.5f)
    {
        FAction_Dir = -1;
        FAction_callback = _callback;
        FAction_Time1 = FAction_Time0 = _t;
        gameObject.SetActive(true);
    }
}
