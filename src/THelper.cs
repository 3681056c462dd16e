using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Scene look-ups, display formats, sound and music, and the ads.
/// </summary>
public static class THelper
{
	/// <summary>
	/// Height of the banner strip at the top of the screen.
	/// </summary>
	public const float AD_Height = 108f;

	/// <summary>
	/// Set from the login reply: while Remove_AD_Flag0 is set no ad shows.
	/// </summary>
	public static bool Remove_AD_Flag0 = false;
	public static long Remove_AD_Time = 0;
	public static int Remove_AD_Day = 0;

	/// <summary>
	/// Seconds between two interstitial ads.
	/// </summary>
	private const float FAD_Interval = 120f;
	private static float FAD_Time = float.NegativeInfinity;

	private static AudioSource FSound_Source;
	private static AudioSource FMusic_Source;

	//--------------------------------------------------------
	//シーン検索
	//--------------------------------------------------------
	public static GameObject Get_GameObject(string _name, bool _log = true)
	{
		foreach (GameObject obj in (GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject))) {
			if (obj.name == _name) {
				return obj;
			}
		}
		if (_log) {
			Debug.Log("GameObject not found: " + _name);
		}
		return null;
	}

	public static T Get_Component<T>(string _name, bool _log = true) where T : Component
	{
		foreach (T comp in (T[])Resources.FindObjectsOfTypeAll(typeof(T))) {
			if (comp.name == _name) {
				return comp;
			}
		}
		if (_log) {
			Debug.Log("Component not found: " + _name + " (" + typeof(T).Name + ")");
		}
		return null;
	}

	public static GameObject GetChild_GameObject(GameObject _parent, string _name, bool _log = true)
	{
		Transform child = Find_Child<Transform>(_parent.transform, _name);
		if (child == null && _log) {
			Debug.Log("Child not found: " + _parent.name + "/" + _name);
		}
		return child == null ? null : child.gameObject;
	}

	public static T GetChild_Component<T>(GameObject _parent, string _name, bool _log = true) where T : Component
	{
		T comp = Find_Child<T>(_parent.transform, _name);
		if (comp == null && _log) {
			Debug.Log("Child not found: " + _parent.name + "/" + _name + " (" + typeof(T).Name + ")");
		}
		return comp;
	}

	//子孫を深さ優先で探す
	private static T Find_Child<T>(Transform _parent, string _name) where T : Component
	{
		for (int i = 0; i < _parent.childCount; i++) {
			Transform child = _parent.GetChild(i);
			if (child.name == _name) {
				T comp = child.GetComponent<T>();
				if (comp != null) {
					return comp;
				}
			}
			T found = Find_Child<T>(child, _name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// The rectangle in screen pixels.
	/// </summary>
	public static Rect GetScreenRect(RectTransform _rect)
	{
		Vector3[] corners = new Vector3[4];
		_rect.GetWorldCorners(corners);
		return new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
	}

	public static string Get_Device_ID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static string MD5Hash(string _str)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(_str));
		return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
	}

	//--------------------------------------------------------
	//表示
	//--------------------------------------------------------
	public static string Print_Timer(float _time)
	{
		int m = ((int)_time) / 60;
		int s = ((int)_time) % 60;
		int x = (int)(_time * 100 % 100);
		return string.Format("{0:00}:{1:00}<size=8>.{2:00}</size>", m, s, x);
	}

	/// <summary>
	/// The 1-based rank of an index, e.g. 0 gives "1st", 11 gives "12th", 21 gives "22nd".
	/// </summary>
	public static string Print_Rank(int _idx, bool _suffix = true)
	{
		int rank = _idx + 1;
		if (!_suffix) {
			return rank.ToString();
		}
		string suffix = "th";
		if (rank % 100 < 11 || rank % 100 > 13) {
			switch (rank % 10) {
				case 1: suffix = "st"; break;
				case 2: suffix = "nd"; break;
				case 3: suffix = "rd"; break;
			}
		}
		return rank + suffix;
	}

	/// <summary>
	/// The server's date and time shown as yyyy/MM/dd HH:mm; text that does not parse is shown as
	/// it is.
	/// </summary>
	public static string Print_DateTime(string _str)
	{
		if (string.IsNullOrEmpty(_str)) {
			return string.Empty;
		}
		DateTime dt;
		if (!DateTime.TryParse(_str, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) {
			return _str;
		}
		return dt.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
	}

	//--------------------------------------------------------
	//サウンド
	//--------------------------------------------------------
	private static void Init_Audio()
	{
		if (FSound_Source == null || FMusic_Source == null) {
			GameObject obj = new GameObject("THelper_Audio");
			UnityEngine.Object.DontDestroyOnLoad(obj);
			FSound_Source = obj.AddComponent<AudioSource>();
			FMusic_Source = obj.AddComponent<AudioSource>();
		}
	}

	public static void PlaySound(AudioClip _clip)
	{
		if (_clip == null) {
			return;
		}
		Init_Audio();
		FSound_Source.PlayOneShot(_clip);
	}

	/// <summary>
	/// Plays the music clip at Resources path _path. No fade is heard: the stand-in has no sound.
	/// </summary>
	public static void PlayMusic(string _path, float _fade_in, float _fade_out, bool _loop)
	{
		Init_Audio();
		FMusic_Source.clip = Resources.Load<AudioClip>(_path);
		FMusic_Source.loop = _loop;
		FMusic_Source.Play();
	}

	public static void StopMusic(float _fade)
	{
		Init_Audio();
		FMusic_Source.Stop();
	}

	//--------------------------------------------------------
	//広告
	//--------------------------------------------------------
	public static void Init_Admob_InterstitialAd()
	{
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}

	/// <summary>
	/// Shows the "video" ad when _show is set; with _interval, at most once in FAD_Interval seconds.
	/// </summary>
	public static void Show_Admob_InterstitialAd(bool _show, bool _interval)
	{
		if (Remove_AD_Flag0 || !_show || !Advertisement.IsReady("video")) {
			return;
		}
		if (_interval && Time.time - FAD_Time < FAD_Interval) {
			return;
		}
		FAD_Time = Time.time;
		Advertisement.Show("video");
	}

	public static void Show_AdMob_Banner(bool _show)
	{
		if (_show && !Remove_AD_Flag0) {
			Advertisement.Banner.Show("banner");
		} else {
			Advertisement.Banner.Hide();
		}
	}
}
