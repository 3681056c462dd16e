/*
 * Pops up a warning panel whose Info_Image grows in with an elastic scale and a sound. The panel
 * is never created here: Instance and Off look up an existing object named Warning_Plane, and
 * Is_Active stays false until one of them has found it. Show starts a half-second animation that
 * Update plays while active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWarning_Plane: MonoBehaviour {
	private static TWarning_Plane FInstance;
	public static TWarning_Plane	Instance {
		get {
			if (FInstance == null) {
				FInstance		= THelper.Get_Component<TWarning_Plane>("Warning_Plane", false);	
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
			FInstance		= THelper.Get_Component<TWarning_Plane>("Warning_Plane", false);	
			if (FInstance == null) {
				return;
			}
		}
		FInstance.gameObject.SetActive(false);
	}

	private Image Info_Image;
	private AudioSource FSelf_AudioSource;
	public AudioClip Show_AudioClip;
	private float FAction_Time0;
	private float FAction_Time1;
	void Awake() {
		Info_Image = THelper.GetChild_Component<Image>(gameObject, "Info_Image", true);
		FSelf_AudioSource = GetComponent<AudioSource>();
	}

	void Start() {
	}

	void Update() {
		if (FAction_Time1 > 0) {
			FAction_Time1 -= Time.deltaTime;
			if (FAction_Time1 < 0) {
				FAction_Time1 = 0;
			}
			// The ratio runs from 0 to 1 over 0.5 s; after 0.2 s, 0.3 s remain and it is 0.4.
			float PRatio = 1f - FAction_Time1 / FAction_Time0;
			Info_Image.transform.localScale = Vector3.one * Mathfx.easeOutElastic(0f, 1f, PRatio);
			if (FAction_Time1 == 0) {
				// On the last step the scale is set to exactly one so no overshoot from the easing
				// remains.
				Info_Image.transform.localScale = Vector3.one;
			} 
		}
	}

	public void Show() {
		THelper.PlaySound(Show_AudioClip);

		FAction_Time0		= FAction_Time1 = 0.5f;
		
		RectTransform	PRectTransform	= gameObject.GetComponent<RectTransform>();
		PRectTransform.anchorMax	= new Vector2(1, 1);
		PRectTransform.anchorMin	= new Vector2(0, 0);
		// The panel stretches across its parent, leaving 300 units free at the bottom and 128 at
		// the top.
		PRectTransform.offsetMax	= new Vector2(0, -128);
		PRectTransform.offsetMin	= new Vector2(0, 300);

		Info_Image.rectTransform.anchoredPosition = Vector2.zero;
		// Starting at scale zero lets the image grow from nothing at the centre.
		Info_Image.rectTransform.localScale = Vector3.zero;

		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
