// The scenes that the code loads by name, built in code in their plainest form (Unity would
// load them from scene files): the objects, the scripts, and their inspector fields linked.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Registers a builder under each name a scene is loaded by. Night and Scene1 share Race and
	/// differ only in its flag; the lambdas defer building to the engine's call, not to
	/// registration.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("StartMenu", StartMenu);
		Engine.RegisterScene("Night", () => Race(false));
		Engine.RegisterScene("Scene1", () => Race(true));
	}

	/// <summary>Every scene logs its screen through a GoogleAnalytics object, and shows its UI under a Canvas.</summary>
	static GameObject Canvas()
	{
		// The GoogleAnalytics object is a root object, not under the Canvas, and has no Renderer,
		// so Screen never lists it.
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		return Obj("Canvas");
	}

	/// <summary>
	/// A parented object starts at its parent's origin with no rotation, so Obj alone places it on
	/// the parent. At then moves it to a given world position.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
		}
		// Only this object is switched off. Its children keep activeSelf true but are not active
		// in the hierarchy, and Screen's child walk skips an object by its own activeSelf.
		if (!active) g.SetActive(false);
		return g;
	}
	/// <summary>
	/// The position is set in world space after parenting, so the numbers are where the object
	/// stands, not offsets from its parent. That is why Race places the bike's children using
	/// BikeStartX and BikeStartZ.
	/// </summary>
	static GameObject At(string name, GameObject parent, float x, float y, float z, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
	/// <summary>
	/// Screen prints a Text's string in quotes only while the Text is enabled.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Obj(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}
	static GameObject Btn(string name, GameObject parent, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.AddComponent<Button>();
		return g;
	}
	/// <summary>
	/// Slide is used only for the two volume sliders, and both start at 1.
	/// </summary>
	static Slider Slide(string name, GameObject parent, float value)
	{
		Slider s = Obj(name, parent).AddComponent<Slider>();
		s.value = value;
		return s;
	}
	/// <summary>Gives each Texture2D field of the script a blank placeholder named after the field.</summary>
	static T Painted<T>(T script)
	{
		// Reads the public fields of T, the static type at the call, and fills only those typed
		// exactly Texture2D; fields typed Texture are left as they were. ChangeColor's YellowBike,
		// for example, gets a new 2 by 2 texture named YellowBike.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(2, 2) { name = f.Name });
		return script;
	}
	/// <summary>
	/// With no clip name the source has no clip. Otherwise it gets a bare clip with that name,
	/// which AudioSource.Play reports.
	/// </summary>
	static AudioSource Audio(GameObject g, string clip = null)
	{
		AudioSource a = g.AddComponent<AudioSource>();
		if (clip != null) a.clip = new AudioClip(clip);
		return a;
	}
	/// <summary>
	/// The centre defaults to the zero vector, since a struct default parameter has to be written
	/// as new Vector3(). Race passes a centre to hang a trigger off an object's origin.
	/// </summary>
	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false, Vector3 center = new Vector3())
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.center = center;
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>The main menu: panels under the Canvas, the two bike previews, the buy managers.</summary>
	public static void MainMenu()
	{
		GameObject canvas = Canvas();
		MainMenuPanelsScript menu = Obj("MainMenuPanels").AddComponent<MainMenuPanelsScript>();

		menu.MainMenuPanel = Obj("MainMenuPanel", canvas);
		menu.MainMenuItems = Obj("MainMenuItems", menu.MainMenuPanel);
		menu.HighScoreText = Label("HighScoreText", menu.MainMenuItems);
		foreach (string b in new[] { "PlayBtn", "SettingBtn", "RateUsBtn", "MoreGamesBtn" }) Btn(b, menu.MainMenuItems);
		menu.QuitPanel = Obj("QuitPanel", menu.MainMenuPanel, false);
		Btn("YesBtn", menu.QuitPanel);
		Btn("NoBtn", menu.QuitPanel);
		menu.CoinsText = Label("CoinsText", canvas);

		menu.SettingPanel = Obj("SettingPanel", canvas, false);
		// Each tick mark is a child of its settings button, so hiding the button hides its tick as
		// well.
		menu.Tilt_Tick = Obj("Tilt_Tick", Btn("TiltBtn", menu.SettingPanel));
		menu.CtrlBtn_Tick = Obj("CtrlBtn_Tick", Btn("CtrlBtn", menu.SettingPanel));
		// The script is given the sliders' objects, not their Slider components.
		menu.SoundSlider = Slide("SoundSlider", menu.SettingPanel, 1).gameObject;
		menu.MusicSlider = Slide("MusicSlider", menu.SettingPanel, 1).gameObject;
		Btn("SettingBackBtn", menu.SettingPanel);

		GameObject select = menu.BikeSelectionPanel = Obj("BikeSelectionPanel", canvas, false);
		menu.LeftBtn = Btn("LeftBtn", select).GetComponent<Button>();
		menu.RightBtn = Btn("RightBtn", select).GetComponent<Button>();
		// RightBtn starts non-interactable, so Screen marks it (off), while LeftBtn starts usable.
		menu.RightBtn.interactable = false;
		menu.HeavyAbility = Obj("HeavyAbility", select);
		menu.HarleyAbility = Obj("HarleyAbility", select, false);
		// The Heavy swatches start active and the Harley ones hidden, matching HeavyAbility shown
		// and HarleyAbility hidden.
		GameObject[] heavy = Swatches("Hv", select, true), harley = Swatches("Hr", select, false);
		menu.Hv_Y_C = heavy[0]; menu.Hv_R_C = heavy[1]; menu.Hv_B_C = heavy[2]; menu.Hv_G_C = heavy[3]; menu.Hv_Blk_C = heavy[4];
		menu.Hr_Y_C = harley[0]; menu.Hr_R_C = harley[1]; menu.Hr_B_C = harley[2]; menu.Hr_G_C = harley[3]; menu.Hr_Blk_C = harley[4];
		menu.LockedImg = Obj("LockedImg", select, false);
		menu.BuyBtn = Btn("BuyBtn", select, false);
		menu.NextBtn = Btn("NextBtn", select);
		Btn("BackBtn", select);
		menu.BuyPanel = Obj("BuyPanel", select, false);
		Text buyText = Label("BuyText", menu.BuyPanel);
		Btn("PurchaseBtn", menu.BuyPanel);
		Btn("CancelBtn", menu.BuyPanel);
		// The Harley buy panel repeats BuyPanel's layout, with its own BuyText, PurchaseBtn and
		// CancelBtn of the same names.
		GameObject harleyBuyPanel = Obj("H_BuyPanel", select, false);
		Text harleyBuyText = Label("BuyText", harleyBuyPanel);
		Btn("PurchaseBtn", harleyBuyPanel);
		Btn("CancelBtn", harleyBuyPanel);

		// The loading label, holder and loader all start hidden.
		menu.Loading = Label("Loading", canvas, "Loading...", false).gameObject;
		menu.LoadHolder = Obj("LoadHolder", canvas, false);
		menu.Loader = Obj("Loader", canvas, false);

		menu.HeavyBike = Preview("HeavyBike");
		menu.HeavyBike.AddComponent<BikeSelection>();
		ChangeColor paint = Painted(menu.HeavyBike.AddComponent<ChangeColor>());
		menu.HarleyBike = Preview("HarleyBike");
		menu.HarleyBike.AddComponent<BikeSelection1>();
		changeHarleyColor harleyPaint = Painted(menu.HarleyBike.AddComponent<changeHarleyColor>());
		// Painted must run first: each colour script's YellowBike placeholder becomes its
		// preview's starting texture, so Screen shows HeavyBike[YellowBike] once that preview is
		// active.
		menu.HeavyBike.GetComponent<Renderer>().material.mainTexture = paint.YellowBike;
		menu.HarleyBike.GetComponent<Renderer>().material.mainTexture = harleyPaint.YellowBike;

		PurchaseManager buy = Painted(Obj("PurchaseManager").AddComponent<PurchaseManager>());
		buy.BuyPanel = menu.BuyPanel;
		buy.BuyText = buyText;
		buy.HeavyTextureChange = menu.HeavyBike;
		// Each lock is child 0 of its swatch. Swatches adds a lock only to the four non-yellow
		// swatches, so the yellow one has none to pass.
		buy.HeavyRedLock = menu.Hv_R_C.transform.GetChild(0).gameObject;
		buy.HeavyBlueLock = menu.Hv_B_C.transform.GetChild(0).gameObject;
		buy.HeavyGrayLock = menu.Hv_G_C.transform.GetChild(0).gameObject;
		buy.HeavyBlackLock = menu.Hv_Blk_C.transform.GetChild(0).gameObject;
		// PurchaseManager's Heavy and Harley fields both point at the panel's single LockedImg and
		// BuyBtn.
		buy.HarleyLockedText = buy.LockedText = menu.LockedImg;
		buy.HarleyBuyBtn = buy.Buy_btn = menu.BuyBtn;
		buy.Next_btn = menu.NextBtn;

		HarleyPurchaseManager harleyBuy = Painted(Obj("HarleyPurchaseManager").AddComponent<HarleyPurchaseManager>());
		harleyBuy.H_BuyPanel = harleyBuyPanel;
		harleyBuy.BuyText = harleyBuyText;
		harleyBuy.HarleyTextureChange = menu.HarleyBike;
		harleyBuy.HarleyRedLock = menu.Hr_R_C.transform.GetChild(0).gameObject;
		harleyBuy.HarleyBlueLock = menu.Hr_B_C.transform.GetChild(0).gameObject;
		harleyBuy.HarleyGrayLock = menu.Hr_G_C.transform.GetChild(0).gameObject;
		harleyBuy.HarleyBlackLock = menu.Hr_Blk_C.transform.GetChild(0).gameObject;
	}

	/// <summary>The five colour swatches of a bike (yellow, red, blue, gray, black); all but yellow carry a lock.</summary>
	static GameObject[] Swatches(string bike, GameObject parent, bool active)
	{
		var swatches = new List<GameObject>();
		string[] colours = { "Y", "R", "B", "G", "Blk" }, locks = { "", "Red", "Blue", "Gray", "Black" };
		for (int i = 0; i < colours.Length; i++)
		{
			// Names join the bike's prefix and a colour code. Swatches("Hv", ...) makes Hv_Y_C
			// through Hv_Blk_C, and from index 1 on it adds a lock child, such as HeavyRedLock
			// under Hv_R_C.
			GameObject s = Btn(bike + "_" + colours[i] + "_C", parent, active);
			if (i > 0) Obj((bike == "Hv" ? "Heavy" : "Harley") + locks[i] + "Lock", s);
			swatches.Add(s);
		}
		return swatches.ToArray();
	}

	static GameObject Preview(string name)
	{
		// Previews are inactive root objects outside the Canvas, so they reach Screen's models
		// line only once something activates them.
		GameObject g = Obj(name, null, false);
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>The start menu: the main panel shown; the setting buttons, instructions and quit prompt hidden.</summary>
	public static void StartMenu()
	{
		GameObject canvas = Canvas();
		MainMenuScript menu = Obj("MainMenu").AddComponent<MainMenuScript>();
		menu.MainPanel = Obj("MainPanel", canvas);
		foreach (string b in new[] { "PlayBtn", "SettingBtn", "RateUsBtn", "MoreGamesBtn" }) Btn(b, menu.MainPanel);
		menu.HighScoreText = Label("HighScoreText", menu.MainPanel);
		// The four sound and music toggles and the instructions button start hidden, directly
		// under the Canvas rather than under the main panel.
		menu.SoundON = Btn("SoundON", canvas, false);
		menu.SoundOFF = Btn("SoundOFF", canvas, false);
		menu.MusicON = Btn("MusicON", canvas, false);
		menu.MusicOFF = Btn("MusicOFF", canvas, false);
		menu.inst_btn = Btn("inst_btn", canvas, false);
		menu.InstructionPanel = Obj("InstructionPanel", canvas, false);
		Btn("BackBtn", menu.InstructionPanel);
		menu.QuitPanel = Obj("QuitPanel", canvas, false);
		Btn("YesBtn", menu.QuitPanel);
		Btn("NoBtn", menu.QuitPanel);
		menu.LoadingText = Label("LoadingText", canvas, "Loading...", false).gameObject;
		// Sound and Music are root objects outside the Canvas, each with an AudioSource whose clip
		// shares its object's name.
		menu.Sound = Obj("Sound");
		Audio(menu.Sound, "Sound");
		menu.Music = Obj("Music");
		Audio(menu.Music, "Music");
	}
}
