/*
 * Lets the player switch among three languages in TGameData and flags whether the choice changed
 * since the window was opened. The instance is looked up once under the object named Canvas and
 * cached. Is_Active reads only that cache, so it gives false until Instance or Off has run. Show
 * stores the close callback, clears the flag, fits the window and brings it to the front.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Language choice. Closing (button or Escape) calls the caller's callback, which closes it.
/// </summary>
public class TOptions_Window : MonoBehaviour
{
	static TOptions_Window FInstance = null;

	Button English_Button = null;
	Button ChineseSimplified_Button = null;
	Button ChineseTraditional_Button = null;
	Button Close_Button = null;
	Action FClose_callback = null;

	/// <summary>
	/// Set when a language button changed the language since Show.
	/// </summary>
	[HideInInspector]
	public bool Change_SystemLanguage = false;

	public static TOptions_Window Instance {
		get {
			if (FInstance == null) {
				GameObject vCanvas_Obj = THelper.Get_GameObject("Canvas");
				FInstance = THelper.GetChild_Component<TOptions_Window>(vCanvas_Obj, "Options_Window");
			}
			return FInstance;
		}
	}

	public static bool Is_Active {
		get {
			if (FInstance == null) {
				return false;
			}
			return FInstance.gameObject.activeSelf;
		}
	}

	public static void Off()
	{
		if (FInstance == null) {
			GameObject vCanvas_Obj = THelper.Get_GameObject("Canvas");
			FInstance = THelper.GetChild_Component<TOptions_Window>(vCanvas_Obj, "Options_Window");
			if (FInstance == null) {
				return;
			}
		}
		FInstance.gameObject.SetActive(false);
	}

	void Awake()
	{
		English_Button = THelper.GetChild_Component<Button>(gameObject, "English_Button");
		English_Button.onClick.AddListener(() => { Set_Language(SystemLanguage.English); });
		ChineseSimplified_Button = THelper.GetChild_Component<Button>(gameObject, "ChineseSimplified_Button");
		ChineseSimplified_Button.onClick.AddListener(() => { Set_Language(SystemLanguage.ChineseSimplified); });
		ChineseTraditional_Button = THelper.GetChild_Component<Button>(gameObject, "ChineseTraditional_Button");
		ChineseTraditional_Button.onClick.AddListener(() => { Set_Language(SystemLanguage.ChineseTraditional); });
		Close_Button = THelper.GetChild_Component<Button>(gameObject, "Close_Button");
		Close_Button.onClick.AddListener(() => {
			if (FClose_callback != null) {
				FClose_callback();
			}
		});
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape goes through the button's onClick, so it closes the window only when a close
			// callback was given to Show.
			Close_Button.onClick.Invoke();
		}
	}

	void Set_Language(SystemLanguage _language)
	{
		// Picking the language that is already set leaves Change_SystemLanguage as it was, so the
		// flag reports only a real change since Show.
		if (TGameData.Instance.systemLanguage != _language) {
			TGameData.Instance.systemLanguage = _language;
			Change_SystemLanguage = true;
		}
	}

	public void Show(Action _close_callback)
	{
		FClose_callback = _close_callback;
		Change_SystemLanguage = false;

		RectTransform vRectTransform = gameObject.GetComponent<RectTransform>();
		vRectTransform.anchorMax = new Vector2(1, 1);
		vRectTransform.anchorMin = new Vector2(0, 0);
		// With anchors at both corners, an offsetMax.y of -THelper.AD_Height pulls the top edge
		// down by that much. For example, 100 leaves a 100-unit gap above the window.
		vRectTransform.offsetMax = new Vector2(0, -THelper.AD_Height);
		vRectTransform.offsetMin = new Vector2(0, 0);

		transform.SetAsLastSibling();
		gameObject.SetActive(true);
	}
}
