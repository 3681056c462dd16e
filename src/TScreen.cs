/*
 * Shows a sprite built on demand from JPEG bytes stored as a TextAsset, and frees it again on
 * Hide. The resource name is the part of the GameObject name before the first underscore, so
 * "Room_2" loads "Jpeg_Data/Room".
 */
using UnityEngine;

public class TScreen : MonoBehaviour
{	//Field //------------------------------------
	SpriteRenderer FSelf_SpriteRenderer;

	//Property //---------------------------------
	public SpriteRenderer Self_SpriteRenderer {
		get{
			if(FSelf_SpriteRenderer == null){
				FSelf_SpriteRenderer = GetComponent<SpriteRenderer>();
			}
			return FSelf_SpriteRenderer;
		}
	}

	//Constant //---------------------------------
	//Constructor //------------------------------
	//Event-Handler //----------------------------
	void Awake() {
	}
	void Start() {
	}
	void Update() {
	}

	//Method //-----------------------------------
	public void Show()
	{
		if(Self_SpriteRenderer.sprite == null){
			string[] _sa	= name.Split(new char[]{'_'});
			TextAsset _asset= (TextAsset)Resources.Load("Jpeg_Data/" + _sa[0], typeof(TextAsset));
			// A missing asset leaves the sprite empty, but the object is still activated.
			if(_asset != null){
				byte[] _jpeg	= _asset.bytes;
				Texture2D _texture	= new Texture2D(2,2);
				_texture.LoadImage(_jpeg);
				Self_SpriteRenderer.sprite	= Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
			}
		}

		gameObject.SetActive(true);
	}
	public void Hide()
	{
   		Sprite	_temp	= Self_SpriteRenderer.sprite;

   		if(Self_SpriteRenderer.sprite != null){
   			// The texture and the sprite are both destroyed, so the next Show reads the bytes and
   			// builds them again.
   			Destroy(Self_SpriteRenderer.sprite.texture);
   		}
		Self_SpriteRenderer.sprite	= null;

		Destroy(_temp);

		gameObject.SetActive(false);
	}
}
