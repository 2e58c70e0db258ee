// The main menu's jobs (M1 to M13) and the purchase rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class MenuTests
{
	/// <summary>
	/// Prefix for commands sent to the main menu script. Do adds a method name to it, and each
	/// command must report success, or the test fails with that command as the message.
	/// </summary>
	const string Menu = "MainMenuPanelsScript.";

	[Fact]
	public void M1_FirstLaunchSeedsTheSaveAndALaterLaunchKeepsIt()
	{
		// The keys set here before the scene loads get overwritten by the first-launch seeding.
		// Coins 70, HighScore 9 and HeavyRed 1 all read back as 0 below, and PlayCount ends at 1.
		Start("MainMenu", "Coins", 70, "HighScore", 9, "HeavyRed", 1);
		Do("wait 0.1");
		// The expected values line up with the key names by position. Select(Pref) reads the keys
		// in that order, so BikeControl and PlayCount are the only entries expected to be
		// non-zero.
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 1 }, new[] { "BikeControl", "HighScore", "Coins", "BikeInUse", "BikeAvailable", "HeavyRed", "HeavyColor", "PlayCount" }.Select(Pref));
		// Changing two seeded keys and loading the menu again checks that a save already carrying
		// PlayCount keeps its values.
		PlayerPrefs.SetInt("Coins", 70);
		PlayerPrefs.SetInt("BikeControl", 2);
		Engine.Load("MainMenu");
		Do("wait 0.1");
		Assert.Equal(70, Pref("Coins"));
		Assert.Equal(2, Pref("BikeControl"));
	}

	[Fact]
	public void M2_MenuShowsHighScoreAndCoinsEveryFrame()
	{
		// PlayCount 1 marks the save as already launched, so the given HighScore and Coins survive
		// to be shown.
		Start("MainMenu", "PlayCount", 1, "HighScore", 120, "Coins", 35);
		Do("wait 0.1");
		Assert.Equal("High Score : 120", Text("HighScoreText"));
		Assert.Equal("35", Text("CoinsText"));
		// The save changes with no menu action and only one frame runs, so the new text shows that
		// the coins label is read again each frame.
		PlayerPrefs.SetInt("Coins", 40);
		Engine.Frame();
		Assert.Equal("40", Text("CoinsText"));
	}

	[Fact]
	public void M3_SettingsSaveTheControlsAndSetTheVolumes()
	{
		Start("MainMenu");
		// Pressing the buttons control inside settings writes 2 to BikeControl at once, before the
		// panel is left.
		Do("wait 0.1", Menu + "Setting_btn_Fnc", Menu + "CtrlBtn_Fnc");
		Assert.True(Shown("SettingPanel") && !Shown("MainMenuPanel"));
		Assert.Equal(2, Pref("BikeControl"));
		Assert.True(Shown("CtrlBtn_Tick") && !Shown("Tilt_Tick"));
		// The exact float equality below holds only if each slider value reaches the static volume
		// unchanged.
		Do("slider SoundSlider 0.1", "slider MusicSlider 0.6");
		Assert.Equal(0.1f, MainMenuPanelsScript.SoundVolume);
		Assert.Equal(0.6f, MainMenuPanelsScript.MusicVolume);
		Do(Menu + "Tilt_Fnc", Menu + "Setting_back_Fnc");
		Assert.Equal(1, Pref("BikeControl"));
		// activeSelf is used for the tilt tick because its settings panel is hidden now, so
		// activeInHierarchy would be false even with the tick on.
		Assert.True(Shown("MainMenuPanel") && !Shown("SettingPanel") && Obj("Tilt_Tick").activeSelf);
		Assert.True(Engine.FindScript<MainMenuPanelsScript>().MainMenuCheck);
	}

	[Fact]
	public void M4_BikeSelectionShowsTheSavedBikeAndTheHarleyLocked()
	{
		// BikeInUse 1 makes the selection panel open on the Harley instead of the Heavy.
		Start("MainMenu", "PlayCount", 1, "BikeInUse", 1);
		Do("wait 0.1", Menu + "Play_Fnc");
		Assert.True(Shown("HarleyBike") && !Shown("HeavyBike") && Shown("Hr_R_C") && !Shown("Hv_R_C"));
		// Moving right swaps the preview and saves BikeInUse 0, and moving left saves 1, so the
		// saved choice follows the preview.
		Do(Menu + "RightMove_Fnc");
		Assert.True(Shown("HeavyBike") && !Shown("HarleyBike") && !Shown("LockedImg") && !Shown("BuyBtn") && Shown("NextBtn"));
		Assert.Equal(0, Pref("BikeInUse"));
		Do(Menu + "LeftMove_Fnc");
		// With BikeAvailable still 0, the Harley shows the lock and the buy button and hides Next.
		Assert.True(Shown("HarleyBike") && Shown("LockedImg") && Shown("BuyBtn") && !Shown("NextBtn"));
		Assert.Equal(1, Pref("BikeInUse"));
		Do(Menu + "Back_To_MainMenu");
		Assert.True(Shown("MainMenuPanel") && !Shown("BikeSelectionPanel") && !Shown("HarleyBike"));
	}

	[Fact]
	public void M5_UnlockTheHarleyWithEnoughCoinsOrSayNotEnough()
	{
		// 999 is one coin short of the 1000 price, so the first attempt must fail and leave both
		// Coins and BikeAvailable unchanged.
		Start("MainMenu", "PlayCount", 1, "Coins", 999);
		Do("wait 0.1", Menu + "Play_Fnc", Menu + "LeftMove_Fnc", "PurchaseManager.Buy_Btn_Fnc");
		Assert.Equal("Buy for 1000 coins", Text("BuyText"));
		Do("PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal("Not enough coins", Text("BuyText"));
		Assert.Equal((999, 0), (Pref("Coins"), Pref("BikeAvailable")));
		// 1500 less the 1000 price leaves 500, and BikeAvailable becomes 1.
		PlayerPrefs.SetInt("Coins", 1500);
		Do("PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal((500, 1), (Pref("Coins"), Pref("BikeAvailable")));
		Assert.True(!Shown("LockedImg") && !Shown("BuyBtn") && Shown("NextBtn") && !Shown("BuyPanel"));
		// Buying again once the bike is owned must not charge, so coins stay at 500.
		Do("PurchaseManager.Buy_Btn_Fnc", "PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal(500, Pref("Coins"));
		Do("PurchaseManager.Cancel_Fnc");
		Assert.False(Shown("BuyPanel"));
	}

	[Theory]
	[InlineData("Red", 100)]
	[InlineData("Blue", 200)]
	[InlineData("Gray", 300)]
	[InlineData("Black", 400)]
	public void M6_BuyAHeavyColourAtItsPrice(string colour, int price)
	{
		// Starting one coin under the price makes the first attempt fail. Topping up to price + 5
		// leaves exactly 5 after buying; for Red, 105 − 100 = 5.
		Start("MainMenu", "PlayCount", 1, "Coins", price - 1);
		Do("wait 0.1", Menu + "Play_Fnc", "PurchaseManager.Color_" + colour);
		Assert.Equal("Buy for " + price + " coins", Text("BuyText"));
		Do("PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal("Not enough coins", Text("BuyText"));
		Assert.Equal(price - 1, Pref("Coins"));
		PlayerPrefs.SetInt("Coins", price + 5);
		Do("PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal((5, 1), (Pref("Coins"), Pref("Heavy" + colour)));
		Assert.False(Shown("Heavy" + colour + "Lock") || Shown("BuyPanel"));
		// Choosing a colour already owned must not open the buy panel again.
		Do("PurchaseManager.Color_" + colour);
		Assert.False(Shown("BuyPanel"));
	}

	[Fact]
	public void HeavyColourIsNotSoldWhileTheHarleyIsShown()
	{
		// Play_Fnc is never called and BikeInUse is 1, so the Heavy red purchase is refused and
		// both Coins and HeavyRed stay as they were.
		Start("MainMenu", "PlayCount", 1, "Coins", 500, "BikeInUse", 1);
		Do("wait 0.1", "PurchaseManager.Color_Red", "PurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal((500, 0), (Pref("Coins"), Pref("HeavyRed")));
	}

	[Fact]
	public void M7_HarleyColoursNeedTheHarleyUnlockedAndEnoughCoins()
	{
		Start("MainMenu", "PlayCount", 1, "Coins", 500);
		// With 500 coins but BikeAvailable 0, the message asks to unlock first, so ownership of
		// the Harley is checked before coins.
		Do("wait 0.1", Menu + "Play_Fnc", Menu + "LeftMove_Fnc", "HarleyPurchaseManager.Color_Gray", "HarleyPurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal("First Unlock the Bike", Text("BuyText"));
		PlayerPrefs.SetInt("BikeAvailable", 1);
		// Gray costs 300 here: 299 fails, and 300 succeeds and leaves exactly 0.
		PlayerPrefs.SetInt("Coins", 299);
		Do("HarleyPurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal("Not enough coins", Text("BuyText"));
		PlayerPrefs.SetInt("Coins", 300);
		Do("HarleyPurchaseManager.Purchase_Bike_Fnc");
		Assert.Equal((0, 1), (Pref("Coins"), Pref("HarleyGray")));
		Assert.False(Shown("HarleyGrayLock") || Shown("H_BuyPanel"));
		Do("HarleyPurchaseManager.Color_Gray");
		Assert.False(Shown("H_BuyPanel"));
	}

	[Fact]
	public void ColourLocksShowUntilTheColourIsOwned()
	{
		// Only the owned colours, HeavyBlue and HarleyBlack, lose their lock image; every other
		// lock checked stays shown.
		Start("MainMenu", "PlayCount", 1, "HeavyBlue", 1, "HarleyBlack", 1);
		Do("wait 0.1", Menu + "Play_Fnc");
		Assert.True(Shown("HeavyRedLock") && Shown("HeavyGrayLock") && Shown("HeavyBlackLock") && !Shown("HeavyBlueLock"));
		Do(Menu + "LeftMove_Fnc");
		Assert.True(Shown("HarleyRedLock") && !Shown("HarleyBlackLock"));
	}

	/// <summary>
	/// Name of the texture on the bike's renderer material, used to see which paint is applied.
	/// </summary>
	static string Texture(string bike) { return Obj(bike).GetComponent<Renderer>().material.mainTexture.name; }

	[Fact]
	public void M8_PaintTheShownBikeWithAnOwnedColour()
	{
		Start("MainMenu", "PlayCount", 1, "HeavyRed", 1, "HarleyGray", 1);
		// Blue is not owned in this save, so the request has no effect: the texture stays
		// YellowBike and HeavyColor stays 0.
		Do("wait 0.1", Menu + "Play_Fnc", "ChangeColor.ChangeTextureToBlue");
		Assert.Equal(("YellowBike", 0), (Texture("HeavyBike"), Pref("HeavyColor")));
		Do("ChangeColor.ChangeTextureToRed");
		Assert.Equal(("RedBike", 1), (Texture("HeavyBike"), Pref("HeavyColor")));
		Do("ChangeColor.ChangeTextureToYellow");
		Assert.Equal(("YellowBike", 0), (Texture("HeavyBike"), Pref("HeavyColor")));
		// With the Harley shown, the last command goes to the Heavy changer and is ignored.
		// HeavyColor stays 0, and the owned Gray leaves HarleyColor at 3.
		Do(Menu + "LeftMove_Fnc", "changeHarleyColor.ChangeTextureToRed", "changeHarleyColor.ChangeTextureToGray", "ChangeColor.ChangeTextureToRed");
		Assert.Equal(("GrayBike", 3), (Texture("HarleyBike"), Pref("HarleyColor")));
		Assert.Equal(0, Pref("HeavyColor"));
	}

	[Fact]
	public void M9_StartTheRaceShowsLoadingAndLoadsNight()
	{
		Start("MainMenu");
		// The method is called directly rather than through Do. The loading objects must be shown
		// before the next frame does the load.
		Engine.FindScript<MainMenuPanelsScript>().Start_GamePlay_Fnc();
		Assert.True(Shown("Loading") && Shown("LoadHolder") && Shown("Loader"));
		// The scene switch happens on the following frame, and the load message is recorded then.
		Engine.Frame();
		Assert.Equal("Night", Engine.sceneName);
		Assert.Contains("scene loaded: Night", Said);
	}

	[Fact]
	public void M10_EscapeOpensTheQuitPromptNoReturnsYesQuits()
	{
		Start("MainMenu");
		// On the main menu, escape opens the quit prompt and hides the menu items, and No_Fnc
		// reverses both.
		Do("wait 0.1", "key escape");
		Assert.True(Shown("QuitPanel") && !Shown("MainMenuItems"));
		Do(Menu + "No_Fnc");
		Assert.True(!Shown("QuitPanel") && Shown("MainMenuItems"));
		// On the settings panel escape must not open the prompt, so the key's effect depends on
		// which panel is active.
		Do(Menu + "Setting_btn_Fnc", "key escape");
		Assert.False(Shown("QuitPanel"));
		// Quitting shows up as the engine flag and a "quit" output line; the process keeps
		// running.
		Do(Menu + "Yes_Fnc");
		Assert.True(Engine.quit);
		Assert.Contains("quit", Said);
	}

	[Fact]
	public void M11_StorePagesOpen()
	{
		Start("MainMenu");
		// Five link commands each add one store-page output line, and one of them is checked for
		// an exact page.
		Do(Menu + "RateUs_Fnc", Menu + "MoreGames", Menu + "Game1", Menu + "Game2", Menu + "Game3");
		Assert.Equal(5, Said.Count(s => s.StartsWith("open URL: https://play.google.com/store/apps/")));
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.jungle.hunt", Said);
	}

	[Fact]
	public void M12_PreviewsSpinFortyDegreesASecond()
	{
		Start("MainMenu", "PlayCount", 1);
		// Moving left and then right leaves the Heavy shown. The Harley is turned on by hand so
		// both previews rotate during the same second.
		Do(Menu + "Play_Fnc", Menu + "LeftMove_Fnc", Menu + "RightMove_Fnc");
		Obj("HarleyBike").SetActive(true);
		Quaternion heavy = Obj("HeavyBike").transform.rotation, harley = Obj("HarleyBike").transform.rotation;
		Do("wait 1");
		// Each rotation is taken relative to its start and applied to a unit axis. The Heavy's x
		// axis angle in the x-y plane and the Harley's z axis angle in the z-x plane must both be
		// 40 degrees, compared to 0 decimal places.
		Vector3 x = Quaternion.Inverse(heavy) * Obj("HeavyBike").transform.rotation * new Vector3(1, 0, 0);
		Vector3 z = Quaternion.Inverse(harley) * Obj("HarleyBike").transform.rotation * new Vector3(0, 0, 1);
		Assert.Equal(40, System.Math.Atan2(x.y, x.x) * 180 / System.Math.PI, 0);
		Assert.Equal(40, System.Math.Atan2(z.x, z.z) * 180 / System.Math.PI, 0);
	}

	[Fact]
	public void M13_AnAdIsLoadedAtStartShownAtActionsAndTheScreenLogged()
	{
		// The first frames log the screen name and leave an interstitial loaded.
		Start("MainMenu");
		Do("wait 0.1");
		Assert.Contains("screen: MainMenu", Said);
		Assert.True(AdmobAd.Instance().interstitialLoaded);
		Do(Menu + "Setting_btn_Fnc", Menu + "Setting_back_Fnc");
		// Opening and leaving settings together give two "ad shown" lines, and the loaded flag is
		// true again afterwards.
		Assert.Equal(2, Said.Count(s => s == "ad shown"));
		Assert.True(AdmobAd.Instance().interstitialLoaded);
	}
}
