using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A user's profile picture. A url is fetched once and kept in TClient's url-sprite cache.
/// </summary>
public class TProFile_Image : MonoBehaviour
{
	private Image FSelf_Image;
	private string FImage_Url;

	void Awake()
	{
		FSelf_Image = GetComponent<Image>();
	}

	public void Show(TUser _user)
	{
		FImage_Url = _user.Image_Url;
		if (string.IsNullOrEmpty(FImage_Url)) {
			FSelf_Image.sprite = null;
			return;
		}
		Sprite spr = TClient.Instance.Get_Url_Sprite(FImage_Url);
		FSelf_Image.sprite = spr;
		if (spr == null) {
			StartCoroutine(OnCoroutine_Load(FImage_Url));
		}
	}

	IEnumerator OnCoroutine_Load(string _url)
	{
		WWW www = new WWW(_url);
		yield return www;
		if (www.error != null) {
			Debug.Log("Error:" + _url + " " + www.error);
			yield break;
		}
		Texture2D texture = new Texture2D(2, 2);
		texture.LoadImage(www.bytes);
		Sprite spr = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		TClient.Instance.Add_Url_Sprite(_url, spr);
		//別のユーザーに変わっていなければ表示する
		if (FImage_Url == _url) {
			FSelf_Image.sprite = spr;
		}
	}
}
