/*
 * Plays a tap feedback circle at a screen point, using a fixed pool of ten TCircle_Image children
 * that Awake finds by name and Start hides. Show drops points outside the game plane's screen
 * rect, and points inside the remote control plane while that plane is active. It then starts the
 * first inactive circle, so when all ten are busy the tap gets no circle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TCircles : MonoBehaviour
{

    //最多能存在 10 个圆圈动画 如果屏幕上需要添加超过10 个我们不管


    TCircle_Image[] Circle_Image_ary = new TCircle_Image[10];

    private static TCircles FInstance;

    public static TCircles Instance
    {
        get
        {
            if (FInstance == null)
            {
                FInstance = THelper.Get_Component<TCircles>("Circles");
            }
            return FInstance;
        }
    }
    /// <summary>
    /// Reads only the cached instance, so it reports false until Instance or Off has run once, even
    /// if the object already exists.
    /// </summary>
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
            FInstance = THelper.Get_Component<TCircles>("Circles");
            if (FInstance == null)
            {
                return;
            }
        }
        FInstance.gameObject.SetActive(false);
    }

    private void Awake()
    {
        for (int i=0;i<10;i++)
        {
            Circle_Image_ary[i] = THelper.GetChild_Component<TCircle_Image>(gameObject, string.Format("Circle_Image{0}", i));
        }
    }
    private void Start()
    {
        for (int i = 0; i < 10; i++)
        {
            Circle_Image_ary[i].Hide();
        }
    }


    private void Update()
    {

    }

    public void Show(Vector3 _vec,float _delay)
    {
        //1、检测是否点击到游戏外围
        var game_rect = THelper.GetScreenRect(TGame_Plane.Instance.GetComponent<RectTransform>());
        if (game_rect.Contains(_vec) == false)
        {
            return;
        }

        if (TRemoteControl_Plane.Is_Active == true)
        {
            var remote_control_rect = THelper.GetScreenRect(TRemoteControl_Plane.Instance.GetComponent<RectTransform>());
            if (remote_control_rect.Contains(_vec) == true)
            {
               return;
            }
        }

        //2、显示动画
        for (int i = 0; i < Circle_Image_ary.Length; i++)
        {
            if (Circle_Image_ary[i].gameObject.activeSelf == false)
            {
                Circle_Image_ary[i].Show(_vec, _delay);
                break;
            }
        }
    }
}
