/*
 * Runs the main menu scene: UI buttons call the public handlers, which switch panels and write
 * settings and progress to PlayerPrefs. Awake caches PlayCount so that Start can seed every
 * default key on first launch and then set PlayCount to 1, so seeding happens only once. Update
 * polls each frame: it copies the slider values into the static volumes, opens the quit panel on
 * Escape, and redraws the control ticks, high score and coins from PlayerPrefs. MainMenuCheck is
 * cleared when a sub-panel opens and set again on return, so Escape only acts on the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPanelsScript : MonoBehaviour {

	public GameObject MainMenuPanel, MainMenuItems;
	public Text HighScoreText;
	public bool MainMenuCheck;
	public GameObject SettingPanel;
	public GameObject Tilt_Tick, CtrlBtn_Tick;
	public GameObject SoundSlider, MusicSlider;
	public GameObject BikeSelectionPanel;
	public Button LeftBtn, RightBtn;
	public GameObject HeavyBike, HeavyAbility;
	public GameObject HarleyBike, HarleyAbility;
	public GameObject Hv_Y_C, Hv_R_C, Hv_B_C, Hv_G_C, Hv_Blk_C;
	public GameObject Hr_Y_C, Hr_R_C, Hr_B_C, Hr_G_C, Hr_Blk_C;
	public GameObject LockedImg,BuyBtn,NextBtn,BuyPanel;
	public Text CoinsText;
	public GameObject Loading,LoadHolder, Loader;
	public GameObject QuitPanel;

	/// <summary>
	/// Cached in Awake; 0 means PlayCount was never stored, because PlayerPrefs.GetInt returns 0
	/// for a missing key.
	/// </summary>
	private int Check1stPlay;

	/// <summary>
	/// Static, so the last slider values stay readable without a reference to this menu and survive
	/// scene loads.
	/// </summary>
	public static float SoundVolume;
	public static float MusicVolume;

	void Awake()
	{
		// timeScale is global and persists across scene loads, so it is reset here to run the menu
		// at normal speed.
		Time.timeScale=1;
		Check1stPlay = PlayerPrefs.GetInt ("PlayCount");
 	}

	// Use this for initialization
	void Start () 
	{
		// Every ShowInterstitialAd in this class is followed by another LoadInterstitialAd, so an
		// ad is requested ahead of the next show.
		AdmobAd.Instance().LoadInterstitialAd(true);
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen ("MainMenu");
		}
		MainMenuCheck = true;
		SoundVolume = 0;
		// First-launch defaults: BikeControl 1 is tilt (see Update), BikeInUse 0 is the Heavy
		// bike, and BikeAvailable 0 keeps the Harley locked.
		if (Check1stPlay == 0) {
			PlayerPrefs.SetInt ("BikeControl", 1);

			PlayerPrefs.SetInt ("HighScore", 0);
			PlayerPrefs.SetInt ("Coins", 0);

			PlayerPrefs.SetInt ("BikeInUse", 0);
			PlayerPrefs.SetInt ("BikeAvailable", 0);

			PlayerPrefs.SetInt ("HeavyRed", 0);
			PlayerPrefs.SetInt ("HeavyBlue", 0);
			PlayerPrefs.SetInt ("HeavyGray", 0);
			PlayerPrefs.SetInt ("HeavyBlack", 0);

			PlayerPrefs.SetInt ("HarleyRed", 0);
			PlayerPrefs.SetInt ("HarleyBlue", 0);
			PlayerPrefs.SetInt ("HarleyGray", 0);
			PlayerPrefs.SetInt ("HarleyBlack", 0);

			PlayerPrefs.SetInt ("HeavyColor", 0);
			PlayerPrefs.SetInt ("HarleyColor", 0);

			PlayerPrefs.SetInt ("PlayCount", 1);

		}
	}
	
	// Update is called once per frame
	void Update ()
		{
			Debug.Log (Time.time);

		SoundVolume = SoundSlider.GetComponent <Slider>().value;
		MusicVolume = MusicSlider.GetComponent <Slider>().value;
		// Ignored while settings or bike selection is open, because those handlers clear
		// MainMenuCheck.
		if(Input.GetKeyDown("escape")&&MainMenuCheck)
		{
			MainMenuItems.SetActive (false);
			QuitPanel.SetActive (true);
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
		// Value 1 shows the tilt tick and 2 shows the button tick; any other value leaves both
		// ticks as they are.
		if(PlayerPrefs.GetInt("BikeControl")==1)
		{
			CtrlBtn_Tick.SetActive (false);
			Tilt_Tick.SetActive (true);
		}
		if(PlayerPrefs.GetInt("BikeControl")==2)
		{
			Tilt_Tick.SetActive (false);
			CtrlBtn_Tick.SetActive (true);
		}
		// Rebuilt every frame, so score or coin changes made elsewhere appear without a refresh
		// call.
		HighScoreText.text = "High Score : "+PlayerPrefs.GetInt ("HighScore").ToString ();
		CoinsText.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
	/// <summary>
	/// The loading objects stay visible until the asynchronously loaded scene replaces this one.
	/// </summary>
	public void Start_GamePlay_Fnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Loading.SetActive(true);
		LoadHolder.SetActive(true);
		Loader.SetActive(true);
		Application.LoadLevelAsync ("Night");
	}

	public void Back_To_MainMenu()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		MainMenuCheck = true;
		BikeSelectionPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
		HeavyBike.SetActive (false);
		HarleyBike.SetActive (false);
	}

	/// <summary>
	/// Harley is index 1 and there are only two bikes, so Left is disabled here. When BikeAvailable
	/// is 0 the lock image and buy button replace Next.
	/// </summary>
	public void LeftMove_Fnc()
	{
		HeavyBike.SetActive (false);
		HeavyAbility.SetActive (false);
		HarleyBike.SetActive (true);
		HarleyAbility.SetActive (true);
		RightBtn.interactable = true;
		LeftBtn.interactable = false;
		PlayerPrefs.SetInt ("BikeInUse", 1);
		if (PlayerPrefs.GetInt ("BikeAvailable") == 0) 
		{
			LockedImg.SetActive (true);
			BuyBtn.SetActive (true);
			NextBtn.SetActive (false);
		}
		Hr_Y_C.SetActive(true);
		Hv_Y_C.SetActive(false);
		Hr_R_C.SetActive(true);
		Hv_R_C.SetActive(false);
		Hr_B_C.SetActive(true);
		Hv_B_C.SetActive(false);
		Hr_G_C.SetActive(true);
		Hv_G_C.SetActive(false);
		Hr_Blk_C.SetActive(true);
		Hv_Blk_C.SetActive(false);
	}

	/// <summary>
	/// Heavy is never locked, so the lock, buy button and buy panel are all hidden and Next is
	/// restored.
	/// </summary>
	public void RightMove_Fnc()
	{
		PlayerPrefs.SetInt ("BikeInUse", 0);
		HarleyBike.SetActive (false);
		HarleyAbility.SetActive (false);
		LockedImg.SetActive (false);
		BuyBtn.SetActive (false);
		BuyPanel.SetActive(false);
			HeavyBike.SetActive (true);
			HeavyAbility.SetActive (true);
		LeftBtn.interactable = true;
		RightBtn.interactable = false;
		Hr_Y_C.SetActive(false);
		Hv_Y_C.SetActive(true);
		Hr_R_C.SetActive(false);
		Hv_R_C.SetActive(true);
		Hr_B_C.SetActive(false);
		Hv_B_C.SetActive(true);
		Hr_G_C.SetActive(false);
		Hv_G_C.SetActive(true);
		Hr_Blk_C.SetActive(false);
		Hv_Blk_C.SetActive(true);
		NextBtn.SetActive (true);
	}

	/// <summary>
	/// Opens bike selection showing the bike stored in BikeInUse, together with its matching Hv_ or
	/// Hr_ colour objects.
	/// </summary>
	public void Play_Fnc()
	{
		MainMenuCheck = false;
		MainMenuPanel.SetActive (false);
		BikeSelectionPanel.SetActive (true);
		if (PlayerPrefs.GetInt ("BikeInUse") == 0) {
			HeavyBike.SetActive (true);
			HarleyBike.SetActive (false);
			HeavyAbility.SetActive (true);
			HarleyAbility.SetActive (false);
			Hr_Y_C.SetActive(false);
			Hv_Y_C.SetActive(true);
			Hr_R_C.SetActive(false);
			Hv_R_C.SetActive(true);
			Hr_B_C.SetActive(false);
			Hv_B_C.SetActive(true);
			Hr_G_C.SetActive(false);
			Hv_G_C.SetActive(true);
			Hr_Blk_C.SetActive(false);
			Hv_Blk_C.SetActive(true);
		} else {
			HarleyBike.SetActive (true);
			HeavyBike.SetActive (false);
			HeavyAbility.SetActive (false);
			HarleyAbility.SetActive (true);
			Hr_Y_C.SetActive(true);
			Hv_Y_C.SetActive(false);
			Hr_R_C.SetActive(true);
			Hv_R_C.SetActive(false);
			Hr_B_C.SetActive(true);
			Hv_B_C.SetActive(false);
			Hr_G_C.SetActive(true);
			Hv_G_C.SetActive(false);
			Hr_Blk_C.SetActive(true);
			Hv_Blk_C.SetActive(false);
		}
	}

	public void Setting_btn_Fnc()
	{
		MainMenuCheck = false;
		MainMenuPanel.SetActive (false);
		SettingPanel.SetActive (true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	/// <summary>
	/// Writes the value that Update reads back to keep the tick shown.
	/// </summary>
	public void Tilt_Fnc()
	{
		PlayerPrefs.SetInt ("BikeControl", 1);
		CtrlBtn_Tick.SetActive (false);
		Tilt_Tick.SetActive (true);
	}
	public void CtrlBtn_Fnc()
	{
		PlayerPrefs.SetInt ("BikeControl", 2);
		Tilt_Tick.SetActive (false);
		CtrlBtn_Tick.SetActive (true);
	}
	public void Setting_back_Fnc()
	{
		MainMenuCheck = true;
		SettingPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	public void Yes_Fnc()
	{
		Application.Quit ();
	}
	public void RateUs_Fnc()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.highway.bike.racing&hl=en");
	}
	/// <summary>
	/// MainMenuCheck stays true here, so Escape reopens the quit panel.
	/// </summary>
	public void No_Fnc()
	{
		QuitPanel.SetActive (false);
		MainMenuItems.SetActive (true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
		public void MoreGames()
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
		}
		public void Game1() 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.jungle.hunt");
		}
		public void Game2()
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.shooting.expert");
		}
		public void Game3()
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.jungle.sniper&hl=en");
		}

}
