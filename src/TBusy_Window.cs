/*
 * Provides a full-screen busy overlay with the same twelve-image spinner, created on demand. The
 * Instance getter instantiates the Window/Busy_Window prefab under the Canvas object on first use.
 * Awake and OnDestroy keep the static field on the live copy, so Is_Active and Off never create
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TBusy_Window: MonoBehaviour {
	private static TBusy_Window FInstance;
	public static TBusy_Window Instance {
		get {
			if (FInstance == null) {
				GameObject PCanvasGameObject	= THelper.Get_GameObject("Canvas", true); 

				TBusy_Window PWindow		= Resources.Load<TBusy_Window>("Window/Busy_Window");
				// Instantiate runs the clone's Awake, which already stores it in FInstance; the
				// clone is then parented to the Canvas and its scale reset to one.
				FInstance			= Instantiate(PWindow);
				FInstance.gameObject.transform.SetParent(PCanvasGameObject.transform);
				FInstance.gameObject.transform.localScale = Vector3.one;
				FInstance.name = "Busy_Window";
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
            return;
        }
        FInstance.gameObject.SetActive(false);
    }

	private Image[]	Loading_Image_ary = new Image[12];

	void Awake() {
		FInstance	= this;
		for (int PIdx = 0; PIdx < 12; PIdx++) {
			Loading_Image_ary[PIdx]	= THelper.GetChild_Component<Image>(gameObject, string.Format("Loading_Image{0}", PIdx), true);
		}
	}

	void OnDestroy() {
		FInstance	= null;
	}

	void Start() {
	}

	void Update() {
		int PIdx0	= (int)(Time.time * 12);
		for (int PIdx = 0; PIdx < 12; PIdx++) {
			Loading_Image_ary[(PIdx0 + PIdx) % 12].color = Color.Lerp(Color.black, Color.white, PIdx / 12.0f);
		}
	}

	public void Show() {
		// Stretching to the parent's full rect with zero offsets makes it cover the Canvas.
		// SetAsLastSibling draws it above the other children.
		RectTransform	PRectTransform	= gameObject.GetComponent<RectTransform>();
		PRectTransform.anchorMax	= new Vector2(1, 1);
		PRectTransform.anchorMin	= new Vector2(0, 0);
		PRectTransform.offsetMax	= new Vector2(0, 0);
		PRectTransform.offsetMin	= new Vector2(0, 0);
		PRectTransform.anchoredPosition = Vector2.zero;

		gameObject.SetActive(true);
		gameObject.transform.SetAsLastSibling();
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
