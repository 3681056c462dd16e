/*
 * Shows and hides a mission paper sprite with a 0.5 second smoke animation on its _Value2.
 * Display_Mission_Paper loads a language-specific image from Resources, builds a sprite from it
 * and starts the appear run. Clicking the paper starts the reverse run, which hides the paper when
 * it ends. Down_Button and Mug_Cup are ignored while an animation runs or while the paper is
 * active.
 */
using UnityEngine;

public class TScreen_17_01 : TScreen_Base {
	_2dxFX_Smoke		Mission_Paper;
	float				FDisplay_Time0;
	float				FDisplay_Time1;
	/// <summary>
	/// 1 runs the appear animation and -1 runs the disappear animation.
	/// </summary>
	float				FDisplay_Dir = 1;
	Texture2D			FPaper_Texture;

	void Awake() {
		Mission_Paper = THelper.GetChild_Component<_2dxFX_Smoke> (gameObject, "Mission_Paper", true);			
	}

	// Use this for initialization
	void Start () {

	}

	public void Show() {
		FShow_CallBack = delegate {
			// The paper stays active on re-show only if an animation is still running. A paper
			// that had fully appeared (timer at 0) is hidden.
			Mission_Paper.gameObject.SetActive(FDisplay_Time1 != 0);
		};
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();

		if (FDisplay_Time1 > 0) {
			FDisplay_Time1 -= Time.deltaTime;
			if (FDisplay_Time1 < 0) {
				FDisplay_Time1 = 0;
			}

			if(FDisplay_Dir==1) {
				// The ratio FDisplay_Time1 / FDisplay_Time0 falls from 1 to 0, so _Value2 goes
				// from 0.995 down to 0. For example, 0.25 s left of 0.5 gives 0.4975.
				Mission_Paper._Value2 = Mathf.Lerp(0, 0.995f, (FDisplay_Time1 / FDisplay_Time0));
			} else {
				// This branch inverts the ratio, so _Value2 rises from 0 to 0.995 and the paper is
				// deactivated when time reaches 0.
				Mission_Paper._Value2 = Mathf.Lerp(0, 0.995f, (1 - FDisplay_Time1 / FDisplay_Time0));			

				if(FDisplay_Time1 == 0) {
					Mission_Paper.gameObject.SetActive(false);
				}
			}
		}
	}

	public void Display_Mission_Paper() {
		TScreens.Instance.PlaySound_Show_Mission_Paper ();
		FDisplay_Time0 = FDisplay_Time1 = 0.5f;
		Mission_Paper._Value2 = 1;
		FDisplay_Dir = 1;

		// The path is "Jpeg_Data/" + LanguageFolder + "_Mission_Paper", and its bytes are decoded
		// by Texture2D.LoadImage.
		TextAsset binFile = Resources.Load<TextAsset>(string.Format("Jpeg_Data/{0}_Mission_Paper", TGameData.Instance.LanguageFolder));
		if(binFile!=null) {
			byte[] bytes = binFile.bytes;
			
			// The 2x2 size is a placeholder; LoadImage resizes the texture to the image. If no
			// asset exists for the language, the previous sprite is kept; else the previous
			// display's texture and sprite are freed.
			if(FPaper_Texture != null) {
				Destroy(Mission_Paper.GetComponent<SpriteRenderer> ().sprite);
				Destroy(FPaper_Texture);
			}
			Texture2D texture = FPaper_Texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);

			Mission_Paper.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, 
			                                                                                         texture.height), new Vector2 (0.5f, 0.5f));
		}

		Mission_Paper.gameObject.SetActive(true);
	}

	protected override void OnClick_Item(string _name) {
		switch (_name) {
		case "Down_Button":
			if(FDisplay_Time1 == 0 && !Mission_Paper.gameObject.activeSelf) {
				TScreens.Instance.Open ("02");
			}
			break;
		case "Mug_Cup":
			if(FDisplay_Time1 == 0 && !Mission_Paper.gameObject.activeSelf) {
				TScreens.Instance.Get_Mug_Cup_Item();
			}
			break;
		case "Mission_Paper":
			// A hide can start only when no animation is running.
			if(FDisplay_Time1 == 0) {
				TScreens.Instance.PlaySound_Show_Mission_Paper ();
				FDisplay_Time0 = FDisplay_Time1 = 0.5f;
				Mission_Paper._Value2 = 1;
				FDisplay_Dir = -1;
			}
			break;
		}
	}
}
