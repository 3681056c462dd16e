/*
 * Shows a panel with an item's picture and text, and lets the player click through the item's
 * pictures in a set order. The one instance is found by name on first use and cached for the
 * static members. Show places the panel and brings it to the front, then reloads the picture
 * through Disp_Icon only when the item number or step changed. Clicks on the picture or the text
 * advance the step for items 10 and 9, or act at once for item 7. Some steps change the item bar
 * and the game data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TItem_Info_Plane : MonoBehaviour {

  /// <summary>
  /// Filled lazily by Instance or Off and reused after that.
  /// </summary>
  private static TItem_Info_Plane FInstance;

  private Image Icon_Image;
  private Button Icon_Button;
  private Text Item_Text;
  private Button Text_Button;
  private Button Cancel_Button;

  /// <summary>
  /// Item number and picture step. Together they pick the resource to load, and clicks change them.
  /// </summary>
  private int FItem_No;
  private int FItem_Idx;

  public static TItem_Info_Plane Instance
  {
    get {
      if (FInstance == null) {
        FInstance = THelper.Get_Component<TItem_Info_Plane>("Item_Info_Plane", false);
      }
      return FInstance;
    }
  }

  /// <summary>
  /// Returns false while no instance is cached yet, without searching for one.
  /// </summary>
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
      FInstance = THelper.Get_Component<TItem_Info_Plane>("Item_Info_Plane", false);
      if (FInstance == null) {
        return;
      }
    }
    FInstance.gameObject.SetActive(false);
  }

  void Awake()
  {
    Icon_Image = THelper.GetChild_Component<Image>(gameObject, "Icon_Image", true);

    Icon_Button = THelper.GetChild_Component<Button>(gameObject, "Icon_Button", true);
    // Item 10 goes from step 0 to 1 to 2, and the next click turns it into item 8. Item 9 goes
    // from 0 to 3 only while RemoteControl_Item is 1.
    Icon_Button.onClick.AddListener(()=>
    {
      TScreens.Instance.PlaySound_Click_Item();
      if (FItem_No == 10) {
        // ケース
        if (FItem_Idx == 0) {
          FItem_Idx ++;
          Disp_Icon();
        }
        else if (FItem_Idx == 1) {
          FItem_Idx ++;
          Disp_Icon();
        }
        else if (FItem_Idx == 2) {
          TScreens.Instance.PlaySound_Get_Item();
          // Replaces the slot holding item 10 with item 8, so the panel then shows item 8 from
          // step 0.
          TItem_Plane.Instance.Set_Item(TItem_Plane.Instance.Index_Of_Item(10), 8);
          FItem_No = 8;
          FItem_Idx = 0;
          Disp_Icon();
        }
      }
      else if (FItem_No == 9) {
        // リモコン
        if (TGameData.Instance.RemoteControl_Item == 1) {
          if (FItem_Idx == 0) {
            FItem_Idx = 1;
            Disp_Icon();
          }
          else if (FItem_Idx == 1) {
            FItem_Idx = 2;
            Disp_Icon();
          }
          else if (FItem_Idx == 2) {
            if (TGameData.Instance.Select_Item_No == 8) {
              TScreens.Instance.PlaySound_Get_Item();
              // Empties the slot of the selected item. Setting RemoteControl_Item to 2 routes all
              // later clicks into the branches below.
              TItem_Plane.Instance.Set_Item(TGameData.Instance.Select_Item_Idx, 0);
              TGameData.Instance.RemoteControl_Item = 2;
              FItem_Idx = 3;
              Disp_Icon();
            }
          }
        }
        else if (FItem_Idx == 3) {
          FItem_Idx = 0;
          Disp_Icon();
        }
        else {
          TScreens.Instance.Used_RemoteControl();
        }
      }
      else if (FItem_No == 7) {
        // めがね
        TScreens.Instance.Used_Glasses();
        Hide();
      }
    });

    Text_Button = THelper.GetChild_Component<Button>(gameObject, "Text_Button", true);
    Text_Button.onClick.AddListener(()=>
    {
      // Forwards to the picture button so both targets behave the same.
      Icon_Button.onClick.Invoke();
    });

    Cancel_Button = THelper.GetChild_Component<Button>(gameObject, "Cancel_Button", true);
    Cancel_Button.onClick.AddListener(()=>
    {
      Hide();
    });

    Item_Text = THelper.GetChild_Component<Text>(gameObject, "Item_Text", true);
  }

  void Start()
  {
  }

  void Update()
  {
  }

  //アイテム情報表示
  public void Show(int _item_no, int _item_idx)
  {
    RectTransform _rect = gameObject.GetComponent<RectTransform>();
    _rect.anchorMax = new Vector2(1.0f, 1.0f);
    _rect.anchorMin = new Vector2(0.0f, 0.0f);
    // Stretches over the parent, leaving 300 at the bottom and the banner strip at the top.
    _rect.offsetMax = new Vector2(0.0f, -THelper.AD_Height);
    _rect.offsetMin = new Vector2(0.0f, 300.0f);

    transform.SetAsLastSibling();

    // The same item and step keep the current sprite, because Hide leaves both fields unchanged.
    if (FItem_No != _item_no || FItem_Idx != _item_idx) {
      FItem_No = _item_no;
      FItem_Idx = _item_idx;

      Disp_Icon();
    }

    gameObject.SetActive(true);
  }

  private void Disp_Icon()
  {
    if (Icon_Image.sprite != null) {
      // Textures made at runtime are not freed with the sprite, so the previous one and its
      // sprite are destroyed before they are replaced.
      Destroy(Icon_Image.sprite.texture);
      Destroy(Icon_Image.sprite);
    }
    Icon_Image.sprite = null;

    TextAsset _asset;
    // For example, item 9 at step 2 loads "Jpeg_Data/Item09-02". If no asset is found, the picture
    // stays empty but the text still updates.
    _asset = Resources.Load<TextAsset>(string.Format("Jpeg_Data/Item{0:00}-{1:00}", FItem_No, FItem_Idx));
    if (_asset != null) {
      byte[] _bytes = _asset.bytes;
      // The 2×2 size is only a starting size, because LoadImage resizes the texture to the decoded
      // image.
      Texture2D _texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
      _texture.LoadImage(_bytes);

      Icon_Image.sprite = Sprite.Create(_texture, new Rect (0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
    }

    // The text depends on the item number only, not on the step.
    Item_Text.text = TText_Datas.Instance.Get_Item_Text(FItem_No);
  }

  //アイテム情報非表示
  public void Hide()
  {
    // Only deactivates the panel. The item and step are kept for the next Show.
    gameObject.SetActive(false);
  }
}
