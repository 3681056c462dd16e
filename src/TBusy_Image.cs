/*
 * Animates twelve child images named Loading_Image0 to Loading_Image11 as a spinner by shading
 * them black to near-white in an order that rotates over time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TBusy_Image: MonoBehaviour {
	private Image[]	Loading_Image_ary = new Image[12];

	void Awake() {
		for (int PIdx = 0; PIdx < 12; PIdx++) {
			Loading_Image_ary[PIdx]	= THelper.GetChild_Component<Image>(gameObject, string.Format("Loading_Image{0}", PIdx), true);
		}
	}

	void Start() {
	}

	void Update() {
		// The pattern advances one step every twelfth of a second; at 0.5 s, PIdx0 is 6, so image
		// 6 is black and image 5 is lightest.
		int PIdx0	= (int)(Time.time * 12);
		for (int PIdx = 0; PIdx < 12; PIdx++) {
			Loading_Image_ary[(PIdx0 + PIdx) % 12].color = Color.Lerp(Color.black, Color.white, PIdx / 12.0f);
		}
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
