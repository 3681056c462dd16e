using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The flag of a country code, loaded from Jpeg_Data/Flag_&lt;code&gt;; a missing picture leaves
/// the image empty.
/// </summary>
public class TFlag_Image : MonoBehaviour
{
	private Image FSelf_Image;
	private string FCountry_Code;

	void Awake()
	{
		FSelf_Image = GetComponent<Image>();
	}

	public string Country_Code {
		get {
			return FCountry_Code;
		}
		set {
			if (FCountry_Code == value) {
				return;
			}
			FCountry_Code = value;
			FSelf_Image.sprite = null;
			TextAsset ta = Resources.Load<TextAsset>(string.Format("Jpeg_Data/Flag_{0}", value));
			if (ta != null) {
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(ta.bytes);
				FSelf_Image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			}
		}
	}
}
