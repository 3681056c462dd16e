// The game's scene, built as Unity would load it: the objects, components, prefabs and blank
// placeholder art that the scripts look up, all active at load.
using System;
using System.Reflection;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene by code. UI makes stretched RectTransform objects and attaches components
/// through reflection. Screens turns each FScreens entry into a view with tap colliders and its own
/// TScreen_ script. Prefab roots are built with no parent and registered by path.
/// </summary>
public static class TScene
{
	/// <summary>
	/// Each screen view and the names its OnClick_Item handles; each name gets a collider.
	/// </summary>
	static readonly string[] FScreens = {
		"00-00:Door,Light_Switch,Right_Button,Left_Button",
		"00-01:Light_Switch,Down_Button",
		"00-02:Light_Switch,Down_Button",
		"00-03:Door,Right_Button,Left_Button",
		"00-04:Door,Light_Switch",
		"01-00:Clock,Left_Button,Right_Button",
		"01-01:Left_Button,Right_Button",
		"02-00:Left_Button,Right_Button,Down_Button,SecurityBox",
		"02-01:Left_Button,Right_Button,Down_Button,SecurityBox",
		"02-02:SecurityBox,Down_Button",
		"02-03:Down_Button,SecurityBox",
		"03-00:Down_Button",
		"03-01:Down_Button,Utility_Knife",
		"04-00:Left_Button,Right_Button,Venus,TrashCan",
		"04-01:Down_Button,LCD",
		"04-02:Down_Button,LCD",
		"07-00:GlassesBox,Left_Button,Right_Button",
		"07-01:Left_Button,Right_Button,Down_Button",
		"07-02:Down_Button,Yellow_Button,Red_Button,Green_Button,OK_Button",
		"07-03:Glasses",
		"07-04:Down_Button",
		"08-00:Trashcan,PowerSwitch,Down_Button",
		"08-01:Trashcan,Down_Button,PowerSwitch",
		"08-02:Water_Bottle,Down_Button",
		"08-03:Down_Button",
		"08-04:SW_00,SW_01,Down_Button",
		"08-05:SW_00,SW_01,Down_Button",
		"08-06:SW_00,SW_01,Down_Button",
		"08-07:SW_00,SW_01,Box,Down_Button",
		"08-08:Card,Down_Button",
		"08-09:Down_Button",
		"09-00:Left_Button,Right_Button,Candy,CoffeePot,Cabinet_0,Cabinet_1,Cabinet_2,Cabinet_3,Cabinet_4,Cabinet_5",
		"09-01:Left_Button,Right_Button,Candy,CoffeePot,Cabinet_0,Cabinet_1,Cabinet_2,Cabinet_3,Cabinet_4,Cabinet_5",
		"09-02:Down_Button,Candy",
		"09-03:Down_Button,Candy",
		"09-04:Down_Button,Candy",
		"09-05:Down_Button,Candy",
		"09-06:Down_Button,Candy",
		"09-07:Down_Button,RemoteControl,Candy",
		"09-08:Down_Button,Candy",
		"09-09:Left_Button,Right_Button,Candy,CoffeePot,Cabinet_0,Cabinet_1,Cabinet_2,Cabinet_3,Cabinet_4,Cabinet_5",
		"09-10:Left_Button,Right_Button,Cabinet_0,Cabinet_1,Cabinet_2,Cabinet_3,Cabinet_4,Cabinet_5",
		"09-11:Down_Button,Candy,Screwdriver",
		"10-00:Left_Button,Right_Button,Plants,Aquarium",
		"10-01:Down_Button,Coin",
		"10-02:Down_Button",
		"10-03:Down_Button,Fish_Food",
		"10-04:Down_Button,Fish_Food",
		"10-05:Key",
		"10-06:Down_Button",
		"11-00:Left_Button,Right_Button,Door,PassWord_Pad",
		"11-01:Left_Button,Right_Button,Door",
		"11-02:Down_Button,Num_0_Button,Num_1_Button,Num_2_Button,Num_3_Button,Num_4_Button,Num_5_Button,Num_6_Button,Num_7_Button,Num_8_Button,Num_9_Button,Enter_Button",
		"12-00:Down_Button,Candy_Machine",
		"12-01:Down_Button",
		"13-00:Left_Button,Right_Button,SecurityBox",
		"13-01:Down_Button,SecurityBox",
		"13-02:Down_Button,SecurityBox",
		"13-03:Down_Button,SecurityBox",
		"14-00:Down_Button,Light_Switch",
		"14-01:Left_Button,Right_Button,Light_Switch,CCTV,Box",
		"14-02:Down_Button,Box",
		"14-03:Down_Button,Password",
		"14-04:Down_Button,Fish_Food",
		"14-05:Down_Button",
		"14-06:Down_Button,Light_Switch",
		"14-07:Light_Switch,Down_Button",
		"14-08:Left_Button,Right_Button,Light_Switch,CCTV,Box",
		"14-09:Left_Button,Right_Button,Light_Switch,CCTV,Box",
		"14-10:Down_Button,Button_00,Button_01,Button_02,Button_10,Button_11,Button_12,Button_20,Button_21,Button_22,Button_30,Button_31,Button_32,Card",
		"14-11:Down_Button,Button_00,Button_01,Button_02,Button_10,Button_11,Button_12,Button_20,Button_21,Button_22,Button_30,Button_31,Button_32",
		"14-12:Left_Button,Right_Button,Light_Switch,CCTV,Box",
		"15-00:Down_Button",
		"15-01:Down_Button",
		"16-00:Down_Button,Mug_Cup_Area,Water_Bottle_Area",
		"16-01:Down_Button,Water_Bottle_Area",
		"16-02:Water_Bottle_Area",
		"16-03:Water_Bottle_Area",
		"16-04:Add_Cup_Water",
		"16-05:Down_Button,Mug_Cup_Area",
		"16-06:Down_Button",
		"16-07:Water_Bottle_Area",
		"16-08:Water_Bottle_Area",
		"17-00:Parper",
		"17-01:Down_Button,Mug_Cup,Mission_Paper",
		"17-02:Down_Button",
	};

	/// <summary>
	/// The 13 names become the texture names of the item sprites made in Canvas_Panels, one per
	/// index. TPlayer.Items prints a slot's texture name, so these strings are what the view shows
	/// for each item.
	/// </summary>
	static readonly string[] FItem_Names = { "", "coin", "water bottle", "mug cup", "utility knife", "fish food", "key", "glasses", "battery", "remote control", "clock", "card key", "screwdriver" };

	/// <summary>
	/// Order matters here. Prefabs looks up LeaderBoard_User_Page, so Canvas_Panels must run first.
	/// Fill_AudioClips walks every MonoBehaviour, so it must come after all components exist.
	/// </summary>
	public static void Build()
	{
		// The one camera sits at z = -10, behind the views and targets, which are built at z = 0.
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);

		// With a null parent the Canvas stays at the root, as the prefab roots do.
		Transform canvas = UI("Canvas", null);
		// Panels are added in drawing order: a later child of Canvas draws over earlier ones, so
		// Circles and then Fader_Image end up on top. TPlayer.View lists the panels in this same
		// order.
		Canvas_Panels(canvas);
		Prefabs();
		Screens();

		GameObject title = new GameObject("Title_Screen");
		new GameObject("Title_Screen").AddComponent<SpriteRenderer>().transform.SetParent(title.transform);
		new GameObject("Logo").AddComponent<SpriteRenderer>().transform.SetParent(title.transform);
		title.AddComponent<TTitle_Screen>();

		new GameObject("Title_Manger").AddComponent<TTitle_Manger>();
		Fill_AudioClips();
	}

	static void Canvas_Panels(Transform canvas)
	{
		// The play area: between the item bar (300 high) and the banner strip.
		RectTransform game = (RectTransform)UI("Game_Plane", canvas, typeof(Image), typeof(TGame_Plane));
		// The offsets shrink the stretched rect: its bottom edge sits 300 above the Canvas bottom
		// and its top edge AD_Height (108) below the Canvas top. On a 1920-high canvas that leaves
		// 1920 - 300 - 108 = 1512 for play.
		game.offsetMin = new Vector2(0, 300);
		game.offsetMax = new Vector2(0, -THelper.AD_Height);

		Transform title_menu = UI("Title_Menu_Plane", canvas);
		// Each of the six title buttons gets a text child named after it plus _Text.
		// Kingformation_Button, added next, gets none.
		foreach (string name in new[] { "Start_Game", "Continue_Game", "ExitGame", "Support_US", "LeaderBoard", "Options" }) {
			Transform b = Button(name + "_Button", title_menu);
			Text(name + "_Button_Text", b);
		}
		Button("Kingformation_Button", title_menu);
		Text("LeaderBoard_Image_Text", UI("LeaderBoard_Image", title_menu, typeof(Image)));
		title_menu.gameObject.AddComponent<TTitle_Menu_Plane>();

		Transform item = UI("Item_Plane", canvas);
		foreach (string name in new[] { "Item_Kingformation_Button", "Item_Options_Button", "Item_Back_Button" }) Button(name, item);
		// Ten slots, Button0 to Button9, each with Frame and Icon images. TPlayer.Items reads
		// exactly these names: the Frame color marks the selection and the Icon's active state
		// marks an item.
		for (int i = 0; i < 10; i++) {
			Transform b = Button("Button" + i, item);
			UI("Frame", b, typeof(Image));
			UI("Icon", b, typeof(Image));
		}
		Text("Play_Time_Text", item);
		TItem_Plane item_plane = item.gameObject.AddComponent<TItem_Plane>();
		// Sprites passes each index to the lambda, so sprite i is named FItem_Names[i].
		item_plane.Item_sprite_ary = Sprites(13, i => FItem_Names[i]);

		Transform info = UI("Item_Info_Plane", canvas);
		UI("Icon_Image", info, typeof(Image));
		Button("Icon_Button", info);
		Button("Text_Button", info);
		Button("Cancel_Button", info);
		Text("Item_Text", info);
		info.gameObject.AddComponent<TItem_Info_Plane>();

		Transform glasses = UI("Glasses_Plane", canvas);
		// A one-second clip whose only event names OnAnime_Finish at time 1, the clip's end.
		AnimationClip clip = new AnimationClip { name = "Glasses", length = 1f };
		clip.events.Add(new AnimationEvent { time = 1f, functionName = "OnAnime_Finish" });
		glasses.gameObject.AddComponent<Animation>().clip = clip;
		glasses.gameObject.AddComponent<TGlasses_Plane>();

		Transform remote = UI("RemoteControl_Plane", canvas);
		Text("Channel_Text", remote).gameObject.AddComponent<Outline>();
		// Num_0_Button to Num_9_Button, then Clr_Button and Enter_Button, all direct children of
		// the remote plane.
		for (int i = 0; i < 10; i++) Button("Num_" + i + "_Button", remote);
		Button("Clr_Button", remote);
		Button("Enter_Button", remote);
		remote.gameObject.AddComponent<TRemoteControl_Plane>();

		Transform warning = UI("Warning_Plane", canvas);
		UI("Info_Image", warning, typeof(Image));
		warning.gameObject.AddComponent<AudioSource>();
		warning.gameObject.AddComponent<TWarning_Plane>();

		Transform escape = UI("Escape_Plane", canvas);
		UI("Info_Image", escape, typeof(Image));
		Text("OK_Text", Button("OK_Button", escape));
		// Two escape sprites, named Escape0 and Escape1.
		escape.gameObject.AddComponent<TEscape_Plane>().Sprite_Image_ary = Sprites(2, i => "Escape" + i);

		Transform congratulations = UI("Congratulations_Plane", canvas);
		UI("Picture_Image", congratulations, typeof(Image));
		Text("Time_Text", congratulations);
		Button("Close_Button", congratulations);
		Text("OK_Button_Text", Button("OK_Button", congratulations));
		congratulations.gameObject.AddComponent<TCongratulations_Plane>();

		// Built active like every panel. The cell prefabs its page scrolls through are assigned
		// later, in Prefabs.
		Transform leaderboard = UI("LeaderBoard_Window", canvas);
		Button("Close_Button", leaderboard);
		Transform page = UI("LeaderBoard_User_Page", leaderboard);
		// EnhancedScroller sits on Scroller, a child of the page, not on the page itself.
		UI("Scroller", page, typeof(EnhancedScroller));
		page.gameObject.AddComponent<TLeaderBoard_User_Page>();
		leaderboard.gameObject.AddComponent<TLeaderBoard_Window>();

		Transform options = UI("Options_Window", canvas);
		// Each pair holds a button name and its label. The label is written into the button's
		// _Text child at build time, so it shows in TPlayer's view.
		foreach (string[] b in new[] { new[] { "English_Button", "English" }, new[] { "ChineseSimplified_Button", "简体中文" }, new[] { "ChineseTraditional_Button", "繁體中文" } })
			Text(b[0] + "_Text", Button(b[0], options)).text = b[1];
		Button("Close_Button", options);
		options.gameObject.AddComponent<TOptions_Window>();

		Transform toast = UI("Message_Toast", canvas);
		Text("Message_Text", toast);
		toast.gameObject.AddComponent<TMessage_Toast>();

		Transform circles = UI("Circles", canvas);
		// Ten circle images, each with its own TCircle_Image; TPlayer.Circles counts how many of
		// them are active.
		for (int i = 0; i < 10; i++) UI("Circle_Image" + i, circles, typeof(Image), typeof(TCircle_Image));
		circles.gameObject.AddComponent<TCircles>();

		// Made last, so it draws over every panel. TFader_Image also moves itself last with
		// SetAsLastSibling whenever it fades or masks.
		UI("Fader_Image", canvas, typeof(Image), typeof(TFader_Image));
	}

	/// <summary>
	/// Each prefab root is built outside the Canvas and handed to Host.Prefab under a path.
	/// Fill_AudioClips later loads Window/Message_Window back through Resources.Load by that same
	/// path.
	/// </summary>
	static void Prefabs()
	{
		Transform busy = UI("Busy_Window", null, typeof(Image));
		// The busy window and each cell's Busy_Image share the same twelve-image layout.
		Loading_Images(busy);
		busy.gameObject.AddComponent<TBusy_Window>();
		Host.Prefab(busy.gameObject, "Window/Busy_Window");

		Transform message = UI("Message_Window", null, typeof(Image));
		UI("Background_Image", message, typeof(Image));
		Text("Message_Text", message);
		Text("OK_Button_Text", Button("OK_Button", message));
		Text("Cancel_Button_Text", Button("Cancel_Button", message));
		message.gameObject.AddComponent<TMessage_Window>();
		Host.Prefab(message.gameObject, "Window/Message_Window");

		// Needs the page made in Canvas_Panels. If it is absent, THelper.Get_Component logs and
		// returns null, and the next line fails.
		TLeaderBoard_User_Page page = THelper.Get_Component<TLeaderBoard_User_Page>("LeaderBoard_User_Page");
		page.LeaderBoard_User_CellView_Prefab = Cell_View<TLeaderBoard_User_CellView>("TLeaderBoard_User_CellView");
		page.LeaderBoard_Title_CellView_Prefab = Cell_View<TLeaderBoard_Title_CellView>("TLeaderBoard_Title_CellView");
	}

	/// <summary>
	/// Builds one leaderboard cell prefab: an image button whose Data_Group holds the texts and
	/// picture images, plus a Busy_Image spinner. The identifier serves three times, as the object
	/// name, the cellIdentifier and the last part of the prefab path, e.g.
	/// Prefabs/TLeaderBoard_Title_CellView.
	/// </summary>
	static T Cell_View<T>(string identifier) where T : EnhancedScrollerCellView, new()
	{
		Transform cell = UI(identifier, null, typeof(Image), typeof(Button));
		Transform data = UI("Data_Group", cell, typeof(TLeaderBoard_User_Data_Group));
		foreach (string name in new[] { "Rank_Text", "NickName_Text", "Play_Time_Text0", "Play_Time_Text1", "Update_DateTime_Text" }) Text(name, data);
		// Only the title cell gets Your_Lebel_Text.
		if (typeof(T) == typeof(TLeaderBoard_Title_CellView)) Text("Your_Lebel_Text", data);
		UI("ProFile_Image", data, typeof(Image), typeof(TProFile_Image));
		UI("Flag_Image", data, typeof(Image), typeof(TFlag_Image));
		Transform busy = UI("Busy_Image", cell);
		Loading_Images(busy);
		busy.gameObject.AddComponent<TBusy_Image>();
		// T is added after all its children exist and returned, so the page holds the component
		// rather than the GameObject.
		T view = cell.gameObject.AddComponent<T>();
		view.cellIdentifier = identifier;
		Host.Prefab(cell.gameObject, "Prefabs/" + identifier);
		return view;
	}

	static void Loading_Images(Transform parent)
	{
		// Children Loading_Image0 to Loading_Image11.
		for (int i = 0; i < 12; i++) UI("Loading_Image" + i, parent, typeof(Image));
	}

	/// <summary>
	/// Each FScreens entry "NN-MM:names" becomes NN-MM_Screen under Screens. Each view gets a
	/// SpriteRenderer, a TScreen, one collider child per name, any extra parts from Screen_Parts,
	/// and finally the TScreen_NN_MM script found by name.
	/// </summary>
	static void Screens()
	{
		GameObject screens = new GameObject("Screens");
		// Button_Click_Spr is the first child of Screens, ahead of every view.
		Child("Button_Click_Spr", screens.transform).AddComponent<SpriteRenderer>();
		foreach (string entry in FScreens) {
			// Splitting on ':' gives the view id and the comma list. For example,
			// "00-01:Light_Switch,Down_Button" gives 00-01_Screen with two targets.
			string[] parts = entry.Split(':');
			GameObject screen = Child(parts[0] + "_Screen", screens.transform);
			screen.AddComponent<SpriteRenderer>();
			screen.AddComponent<TScreen>();
			// Only 02-02 gets _2dxFX_Lightning, and it is added before the view's own script.
			if (parts[0] == "02-02") screen.AddComponent<_2dxFX_Lightning>();
			string[] names = parts[1].Split(',');
			for (int i = 0; i < names.Length; i++) {
				GameObject target = Child(names[i], screen.transform);
				// The 1.5 by 1.5 colliders are placed five to a row, 2 apart in x from -4 and 1.6
				// apart in y from -4. Both gaps exceed 1.5, so targets on one view never overlap.
				// For example, i = 6 lands at (-2, -2.4) and i = 13, the last on 14-10, at (2,
				// -0.8).
				target.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
				target.transform.localPosition = new Vector3(-4 + 2 * (i % 5), -4 + 1.6f * (i / 5), 0);
				// Only LCD targets get a renderer and the _2dxFX_NoiseAnimated effect.
				if (names[i] == "LCD") {
					target.AddComponent<SpriteRenderer>();
					target.AddComponent<_2dxFX_NoiseAnimated>();
				}
			}
			// Extra parts are made before the view's script is added, so they are already children
			// when it is added.
			Screen_Parts(parts[0], screen);
			// Type.GetType needs the assembly-qualified form, so "07-02" becomes "TScreen_07_02,
			// EscapeRoom". If no such type exists, type is null and MakeGenericMethod throws.
			Type type = Type.GetType("TScreen_" + parts[0].Replace('-', '_') + ", EscapeRoom");
			// AddComponent<T> is called through reflection because the type is only known at run
			// time.
			MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
			add.Invoke(screen, null);
		}
		// TScreens is added only after every view and its script exist.
		screens.AddComponent<TScreens>();
		// The 07-02 view gets Number0 to Number9. The 11-02 view gets Num0 to Num9, with Blank at
		// index 10.
		THelper.Get_Component<TScreen_07_02>("07-02_Screen").Number_Sprite_ary = Sprites(10, i => "Number" + i);
		THelper.Get_Component<TScreen_11_02>("11-02_Screen").Num_Sprite_ary = Sprites(11, i => i < 10 ? "Num" + i : "Blank");
	}

	// The parts a view's script looks up besides its tap targets.
	static void Screen_Parts(string name, GameObject screen)
	{
		Transform t = screen.transform;
		switch (name) {
		case "07-02":
			foreach (string pad in new[] { "Red_Num_Pad", "Yellow_Num_Pad", "Green_Num_Pad" }) Child(pad, t).AddComponent<SpriteRenderer>();
			break;
		case "11-02":
			foreach (string part in new[] { "Accessed", "Fault", "PassNum_0", "PassNum_1", "PassNum_2", "PassNum_3" }) Child(part, t).AddComponent<SpriteRenderer>();
			break;
		// 14-10 and 14-11 share four bare Round children. 14-10 adds Insert_Card, and 14-11 adds
		// Accessed and Ready; none of these get components.
		case "14-10":
		case "14-11":
			for (int i = 0; i < 4; i++) Child("Round" + i, t);
			foreach (string part in name == "14-10" ? new[] { "Insert_Card" } : new[] { "Accessed", "Ready" }) Child(part, t);
			break;
		case "17-01":
			// Mission_Paper already exists as a tap target from the FScreens entry, so it is
			// looked up here rather than created, then given its renderer and smoke effect.
			GameObject paper = THelper.GetChild_GameObject(screen, "Mission_Paper");
			paper.AddComponent<SpriteRenderer>();
			paper.AddComponent<_2dxFX_Smoke>();
			break;
		}
	}

	// A silent placeholder clip named after each AudioClip field, in the scene and the prefabs.
	static void Fill_AudioClips()
	{
		// The Message_Window prefab's components are gone over again from the copy that
		// Resources.Load returns.
		foreach (MonoBehaviour mb in Resources.FindObjectsOfTypeAll(typeof(MonoBehaviour))) Fill_AudioClips(mb);
		foreach (MonoBehaviour mb in Resources.Load<GameObject>("Window/Message_Window").GetComponentsInChildren<MonoBehaviour>()) Fill_AudioClips(mb);
	}

	static void Fill_AudioClips(MonoBehaviour mb)
	{
		// Only public instance AudioClip fields that are still null get set, each to a clip named
		// after the field. A field already holding a clip is kept, so a second pass changes
		// nothing.
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(AudioClip) && f.GetValue(mb) == null) f.SetValue(mb, AudioClip.Create(f.Name));
	}

	static Sprite[] Sprites(int count, Func<int, string> name)
	{
		Sprite[] sprites = new Sprite[count];
		// Each sprite covers a fresh 2x2 texture with a centred pivot. The texture name from
		// name(i) is the only thing that tells the sprites apart.
		for (int i = 0; i < count; i++) sprites[i] = Sprite.Create(new Texture2D(2, 2) { name = name(i) }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		return sprites;
	}

	static GameObject Child(string name, Transform parent)
	{
		// A plain object with only a Transform, unlike UI, which adds a RectTransform.
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	// A UI object stretched over its parent, with the given components.
	static Transform UI(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		RectTransform rt = go.AddComponent<RectTransform>();
		// Anchors from 0 to 1 with a zero sizeDelta make the rect fill its parent exactly.
		// Canvas_Panels then trims the Game_Plane from this full size with its offsets.
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.one;
		rt.sizeDelta = Vector2.zero;
		if (parent != null) rt.SetParent(parent);
		foreach (Type type in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		return rt;
	}

	/// <summary>
	/// Fully qualified, because this method's own name Button hides the UnityEngine.UI type inside
	/// the class.
	/// </summary>
	static Transform Button(string name, Transform parent) => UI(name, parent, typeof(Image), typeof(UnityEngine.UI.Button));

	/// <summary>
	/// Returns the Text component rather than the Transform, so callers can set its text or add an
	/// Outline.
	/// </summary>
	static Text Text(string name, Transform parent) => UI(name, parent).gameObject.AddComponent<Text>();
}
