/*
 * Shows the title art. Two SpriteRenderer children hold a background and a logo, both built at run
 * time from JPEG bytes stored as TextAssets under Resources. Show loads each image only while its
 * sprite is still empty. Update_Language reloads the logo from the current language folder, and
 * TTitle_Manger also calls it after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

/**
* @brief タイトルスクリーンクラス
*/
public class TTitle_Screen : MonoBehaviour
{
    private static TTitle_Screen FInstance;

    private SpriteRenderer Title_Screen;
    private SpriteRenderer Logo;
    /// <summary>
    /// The logo texture created here; only this texture and its sprite are destroyed when the logo
    /// is reloaded.
    /// </summary>
    private Texture2D FLogo_Texture;

    public static TTitle_Screen Instance 
	{
		get 
		{
			if(FInstance == null) {
				FInstance = THelper.Get_Component<TTitle_Screen>("Title_Screen", false);
			}
			return FInstance;
		}
	}

	public static bool Is_Active {
		get {
			if(FInstance == null) {
				return false;
			}
			else {
				return FInstance.gameObject.activeSelf;
			}
		}
	}

	public static void Off()
	{
		if (FInstance == null) {
			FInstance = THelper.Get_Component<TTitle_Screen>("Title_Screen", false);
			if (FInstance == null) {
				return;
			}
		}

		FInstance.gameObject.SetActive(false);
	}

    /**
    * @brief Awake処理
    * @details  Awake処理
    */
    void Awake()
    {
        Title_Screen = THelper.GetChild_Component<SpriteRenderer>(gameObject, "Title_Screen", true);
        Logo = THelper.GetChild_Component<SpriteRenderer>(gameObject, "Logo", true);
    }

    /**
    * @brief Start処理
    * @details  Start処理
    */
    void Start()
    {
    }

    /**
    * @brief 更新処理
    * @details  更新処理
    */
    void Update()
    {
    }

    public void Show()
    {
		// Loaded once. If the asset is absent, the sprite stays null and the next Show tries
		// again.
		if(Title_Screen.sprite == null) {
	        TextAsset ta = Resources.Load<TextAsset>("Jpeg_Data/Title");
	        if (ta != null) {
                var jpeg = ta.bytes;
                // The 2x2 size is only a starting point; LoadImage resizes the texture to the
                // decoded image.
                var texture = new Texture2D(2, 2);
                texture.LoadImage(jpeg);
        
		        // The rect covers the whole texture, and the pivot is the centre.
		        Title_Screen.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			}
		}

		if(Logo.sprite == null) {
			Update_Language();
		}

		gameObject.SetActive(true);
    }

    public void Update_Language()
    {
        // Loads the logo from the folder for the current language; if that asset is missing, the
        // previous logo stays, else the previous logo's texture and sprite are freed.
        TextAsset ta = Resources.Load<TextAsset>(string.Format("Jpeg_Data/{0}_Logo", TGameData.Instance.LanguageFolder));
        if (ta != null) {

            var jpeg = ta.bytes;
            // A logo that came with the scene leaves FLogo_Texture null, so that logo is never
            // destroyed here.
            if (FLogo_Texture != null) {
                Destroy(Logo.sprite);
                Destroy(FLogo_Texture);
            }
            var texture = FLogo_Texture = new Texture2D(2, 2);
            texture.LoadImage(jpeg);

            Logo.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }
}
