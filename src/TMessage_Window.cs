/*
 * Shows a modal message with up to two buttons, reusing a Canvas child named Message_Window or
 * instantiating the Window/Message_Window prefab. Show stores the text, labels and callbacks,
 * plays a sound and restarts a short fade of the window's own image to opaque black. Update runs
 * that fade and maps Escape to the Cancel button. The buttons only run the stored callbacks, so
 * hiding the window is left to the callbacks or to Hide or Off.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TMessage_Window: MonoBehaviour {
	private static TMessage_Window FInstance;
	public static TMessage_Window	Instance {
		get {
			if (FInstance == null) {
				GameObject PCanvasGameObject	= THelper.Get_GameObject("Canvas", true); 

				// An existing child named Message_Window is preferred, so only one window sits
				// under the Canvas.
				FInstance						= THelper.GetChild_Component<TMessage_Window>(PCanvasGameObject, "Message_Window", false);	
				if (FInstance == null) {
					TMessage_Window PWindow		= Resources.Load<TMessage_Window>("Window/Message_Window");
					FInstance					= Instantiate(PWindow);
					FInstance.gameObject.transform.SetParent(PCanvasGameObject.transform);
					FInstance.gameObject.transform.localScale = Vector3.one;
					FInstance.name = "Message_Window";
				}
			}
			return FInstance;
		}
	}
	public static bool	Is_Active {
		get {
			if (FInstance == null) {
				return false;
			}
			return FInstance.gameObject.activeSelf;
		}
	}
	public static void Off() {
		if (FInstance == null) {
			GameObject PCanvasGameObject	= THelper.Get_GameObject("Canvas", true); 
			// Off looks the window up before giving up, so it also hides a window that no call has
			// reached yet.
			FInstance						= THelper.GetChild_Component<TMessage_Window>(PCanvasGameObject, "Message_Window", false);	
			if (FInstance == null) {
				return;
			}
		}
		FInstance.gameObject.SetActive(false);
	}

	[HideInInspector]
	public Button	OK_Button;
	private Text	OK_Button_Text;
	[HideInInspector]
	public Button	Cancel_Button;
	private Text	Cancel_Button_Text;
	private Image	Background_Image;
	[HideInInspector]
	private Text	Message_Text;
	private Image	FSelf_Image;
	private string	FMessage;
	private string	FOK_Label;
	private Action	FOK_callback;
	private string	FCancel_Label;
	private Action	FCancel_callback;
	public AudioClip Show_AudioClip;
	private float FAction_Time0;
	private float FAction_Time1;
	void Awake() {
		FInstance = this;

		FSelf_Image		= GetComponent<Image>();
		Background_Image = THelper.GetChild_Component<Image>(gameObject, "Background_Image", true);
		Message_Text	= THelper.GetChild_Component<Text>(gameObject, "Message_Text", true);
		OK_Button		= THelper.GetChild_Component<Button>(gameObject, "OK_Button", true);
		OK_Button_Text	= THelper.GetChild_Component<Text>(gameObject, "OK_Button_Text", true);
		Cancel_Button	= THelper.GetChild_Component<Button>(gameObject, "Cancel_Button", true);
		Cancel_Button_Text = THelper.GetChild_Component<Text>(gameObject, "Cancel_Button_Text", true);
		// The listeners read the callback fields at click time, so each Show changes what runs; a
		// null callback makes the click do nothing.
		OK_Button.onClick.AddListener(() => { if (FOK_callback != null) {FOK_callback();} });
		Cancel_Button.onClick.AddListener(() => { if (FCancel_callback != null) {FCancel_callback();} });
	}

	void OnDestroy() {
		FInstance				= null;
	}

	void Start() {
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape invokes Cancel's click even when the Cancel button is hidden, running the
			// current cancel callback if one is set.
			Cancel_Button.onClick.Invoke();
			return;
		} else {
			if (FAction_Time1 > 0) {
				FAction_Time1 -= Time.deltaTime;
				if (FAction_Time1 < 0) {
					FAction_Time1 = 0;
				}
				// Alpha is 1 minus remaining over total; with 0.25 s total and 0.15 s left it is
				// 0.4. The clamp at zero caps alpha at 1.
				FSelf_Image.color = new Color(0, 0, 0, 1 - FAction_Time1 / FAction_Time0);
			}
		}
	}

	public void Show(string _message, string _ok_label, Action _ok_callback = null, string _cancel_label = "", Action _cancel_callback = null) {
		RectTransform	PRectTransform	= gameObject.GetComponent<RectTransform>();
		PRectTransform.anchorMax	= new Vector2(1, 1);
		PRectTransform.anchorMin	= new Vector2(0, 0);
		// The top edge is inset by THelper.AD_Height, leaving that strip of the Canvas uncovered.
		PRectTransform.offsetMax		= new Vector2(0, -THelper.AD_Height);
		PRectTransform.offsetMin		= new Vector2(0, 0);
		PRectTransform.SetAsLastSibling();

		FMessage						= _message;
		FOK_Label						= _ok_label;
		FOK_callback					= _ok_callback;
		FCancel_Label					= _cancel_label;
		FCancel_callback				= _cancel_callback;
		Message_Text.text				= FMessage;
		OK_Button_Text.text				= FOK_Label;
		Cancel_Button_Text.text			= FCancel_Label;
		// A button is shown only when its label is non-empty, so omitting the cancel label gives a
		// single-button message.
		OK_Button.gameObject.SetActive(!string.IsNullOrEmpty(OK_Button_Text.text));
		Cancel_Button.gameObject.SetActive(!string.IsNullOrEmpty(Cancel_Button_Text.text));

		FAction_Time0 = FAction_Time1 = 0.25f;
		FSelf_Image.color = new Color(0, 0, 0, 0);

		THelper.PlaySound(Show_AudioClip);

		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
