using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A user's profile picture. A url is fetched once and kept in TClient's url-sprite cache; other
/// pictures of the same url wait for that fetch.
/// </summary>
public class TProFile_Image : MonoBehaviour
{
	private static HashSet<string> FLoading_Urls = new HashSet<string>();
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
		if (FLoading_Urls.Add(_url)) {
			WWW www = new WWW(_url);
			yield return www;
			FLoading_Urls.Remove(_url);
			if (www.error != null) {
				Debug.Log("Error:" + _url + " " + www.error);
				yield break;
			}
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(www.bytes);
			TClient.Instance.Add_Url_Sprite(_url, Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
		}
		while (FLoading_Urls.Contains(_url)) {
			yield return null;
		}
		//別のユーザーに変わっていなければ表示する
		if (FImage_Url == _url) {
			FSelf_Image.sprite = TClient.Instance.Get_Url_Sprite(_url);
		}
	}
}
