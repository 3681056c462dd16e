/*
 * Runs a leaderboard panel under the scene's Canvas. Static members find the window object by name
 * and cache it. Show stretches the window below a top inset, brings it to the front and fills the
 * child page. Closing runs a callback from the caller and then deactivates the window. The close
 * button and the Escape key share one path, because Update invokes the button's click event. The
 * cached instance is set only through Instance or Off, so until one of those has run, Is_Active
 * returns false and Clear does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class TLeaderBoard_Window : MonoBehaviour {

    // Internal instance variables
    static TLeaderBoard_Window FInstance= null;

    // External reference
    Button Close_Button= null;
    /// <summary>
    /// Resolved once in Awake; Clear_Page and Show use it without a null check, so the child object
    /// must exist.
    /// </summary>
    TLeaderBoard_User_Page FLeaderBoard_User_Page= null;
    public AudioClip Show_AudioClip= null;
    //
    Action FCancel_callback= null;

    // Use this for initialization
    void Awake () {
        Close_Button= THelper.GetChild_Component <Button> (this.gameObject, "Close_Button");
        Close_Button.onClick.AddListener (delegate() {
            if (FCancel_callback != null) {
                FCancel_callback ();
            }
            Hide ();
        });
        FLeaderBoard_User_Page= THelper.GetChild_Component <TLeaderBoard_User_Page> (this.gameObject, "LeaderBoard_User_Page"); 
    }

    //
    public void Clear_Page () {
        FLeaderBoard_User_Page.Datas.Clear ();
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Close_Button.onClick.Invoke ();
        }
    }

    //
    public static TLeaderBoard_Window Instance {
        get {
            if (FInstance == null) {
                GameObject vCanvas_Obj= THelper.Get_GameObject ("Canvas");
                FInstance= THelper.GetChild_Component <TLeaderBoard_Window> (vCanvas_Obj, "LeaderBoard_Window");
            }

            return FInstance;
        }
    }

    //
    public static bool Is_Active {
        get {
            if (FInstance == null) {
                return false;
            } else {
                return FInstance.gameObject.activeSelf;
            }
        }
    }

    //
    public static void Off () {
        if (FInstance == null) {
            GameObject vCanvas_Obj= THelper.Get_GameObject ("Canvas");
            FInstance= THelper.GetChild_Component <TLeaderBoard_Window> (vCanvas_Obj, "LeaderBoard_Window");
            if (FInstance == null) {
                return;
            }
        }
        FInstance.gameObject.SetActive (false);
    }

    //
    public static void Clear () {
        if (FInstance == null) {
            return;
        }
        FInstance.Clear_Page ();
    }

    //
    public void Show (Action _cancel_callback) {
        // Replaces any callback from an earlier Show, so only the latest caller is told about the
        // close.
        FCancel_callback= _cancel_callback;

        // Non Full Screen
        RectTransform vRectTransform= this.gameObject.GetComponent <RectTransform> ();
        vRectTransform.anchorMax= new Vector2 (1, 1);
        vRectTransform.anchorMin= new Vector2 (0, 0);
        // The negative top offset leaves a strip of THelper.AD_Height uncovered at the top; for
        // example, 100 ends the window 100 units below the parent's top edge.
        vRectTransform.offsetMax= new Vector2 (0, -THelper.AD_Height);
        vRectTransform.offsetMin= new Vector2 (0, 0);

        // 显示窗口
        THelper.PlaySound (Show_AudioClip);

        // Moving to the last sibling draws the window over the other children of its parent.
        transform.SetAsLastSibling ();
        FLeaderBoard_User_Page.Show ();
        this.gameObject.SetActive (true);
    }

    //
    public void Hide () {
        this.gameObject.SetActive (false);
    }
}
