/*
 * Runs a ten-digit channel keypad. Each digit press shifts the three-character channel string left
 * and turns the label red; Enter tunes at once and Clr resets to "000". Without Enter, Update
 * counts down a wait timer and then a flash timer, blinking the label and tuning when the flash
 * ends; Enter and Clr zero both timers to cancel this. Tuning goes through
 * TScreens.Instance.OnInput_Channel, and green marks a tuned channel. Show resets to "000" and
 * tunes it before activating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TRemoteControl_Plane : MonoBehaviour {

    static TRemoteControl_Plane FInstance= null;

    Text Channel_Text= null;
    Button[] Num_Button_ary= new Button[10];
    Button Clr_Button= null;
    Button Enter_Button= null;

    private string FInput_Channel=  "000";

    private float FEnter_Time= 0f;
    private float FFlash_Time= 0f;

    // Use this for initialization
    void Awake () {
        Channel_Text= THelper.GetChild_Component <Text> (this.gameObject, "Channel_Text");

        for (int t= 0; t < 10; t ++) {
            Num_Button_ary [t]= THelper.GetChild_Component <Button> (this.gameObject, string.Format ("Num_{0}_Button", t));
            // Copied in each pass so every listener captures its own digit rather than the shared
            // loop variable.
            int vIdx= t;

            Num_Button_ary [t].onClick.AddListener (delegate () {
                // A string of any other length is reset first, so Substring(1, 2) has three
                // characters to work on.
                if (FInput_Channel.Length != 3) {
                    FInput_Channel= "000";
                }
                // Drops the oldest digit and appends the new one: "000" then 5 gives "005", then 2
                // gives "052".
                FInput_Channel= FInput_Channel.Substring (1, 2) + vIdx.ToString ();
                Channel_Text.text= string.Format ("Ch {0}", FInput_Channel);
                Channel_Text.color= Color.red;
                Channel_Text.GetComponent <Outline> ().effectColor= Color.red;
                // Each press stops a running flash and restarts the 3-second wait. Tuning happens
                // after this wait plus a 3-second flash, about 6 seconds after the last digit.
                FEnter_Time= 3f;
                FFlash_Time= 0f;
                Channel_Text.gameObject.SetActive (true);
                TScreens.Instance.PlaySound_Click_Password_Button ();
            });
        }

        Clr_Button= THelper.GetChild_Component <Button> (this.gameObject, "Clr_Button");
        Clr_Button.onClick.AddListener (delegate () {
            // Cancels both timers so a pending automatic tune never fires, and shows the text the
            // flash may have hidden.
            FEnter_Time= 0f;
            FFlash_Time= 0f;
            Channel_Text.gameObject.SetActive (true);
            FInput_Channel= "000";
            Channel_Text.text= string.Format ("Ch {0}", FInput_Channel);
            TScreens.Instance.PlaySound_Click_Password_Button ();
        });

        Enter_Button= THelper.GetChild_Component <Button> (this.gameObject, "Enter_Button");
        Enter_Button.onClick.AddListener (delegate () {
            // Stops the timers so Update does not tune the same channel a second time, and shows
            // the text the flash may have hidden.
            FEnter_Time= 0f;
            FFlash_Time= 0f;
            Channel_Text.gameObject.SetActive (true);
            TScreens.Instance.OnInput_Channel (FInput_Channel);
            Channel_Text.color= Color.green;
            Channel_Text.GetComponent <Outline> ().effectColor= Color.green;
            TScreens.Instance.PlaySound_Click_Password_Button ();
        });
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        if (FEnter_Time > 0f) {
            FEnter_Time -= Time.deltaTime;
            // Clamping to exactly zero lets the equality test below fire on the frame the wait
            // runs out, which starts the flash once.
            if (FEnter_Time < 0f) {
                FEnter_Time= 0f;
            }
            if (FEnter_Time == 0f) {
                FFlash_Time= 3f;
            }
        }

        if (FFlash_Time > 0f) {
            FFlash_Time -= Time.deltaTime;
            if (FFlash_Time < 0f) {
                FFlash_Time= 0f;
            }
            // Hides the label when the hundredths count modulo 50 is 10 or less, so it blinks off
            // for about 0.1 s in every 0.5 s; for example, 2.37 s gives 37 and shows, while 2.05 s
            // gives 5 and hides.
            if ((FFlash_Time * 100 % 50) > 10) {
                Channel_Text.gameObject.SetActive (true);
            } else {
                Channel_Text.gameObject.SetActive (false);
            }

            // Tunes once when the flash ends and turns the label back on in case the last frame
            // hid it.
            if (FFlash_Time == 0f) {
                TScreens.Instance.OnInput_Channel (FInput_Channel);
                Channel_Text.color= Color.green;
                Channel_Text.GetComponent <Outline> ().effectColor= Color.green;
                Channel_Text.gameObject.SetActive (true);
            }
        }
    }

    //
    public static TRemoteControl_Plane Instance {
        get {
            if (FInstance == null) {
                FInstance= THelper.Get_Component <TRemoteControl_Plane> ("RemoteControl_Plane");
            }

            return FInstance;
        }
    }

    //
    public static bool Is_Active {
        get {
            // Reads only the cached instance and does no lookup, so this is false until Instance
            // or Off has found the object.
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
            FInstance= THelper.Get_Component <TRemoteControl_Plane> ("RemoteControl_Plane");
            if (FInstance == null) {
                return;
            }
        }
        FInstance.gameObject.SetActive (false);
    }

    //
    public void Show () {
        FInput_Channel=  "000";
        Channel_Text.text= string.Format ("Ch {0}", FInput_Channel);
        TScreens.Instance.OnInput_Channel (FInput_Channel);
        this.gameObject.SetActive (true);
    }

    //
    public void Hide () {
        this.gameObject.SetActive (false);
    }
}
