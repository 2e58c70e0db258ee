/*
 * Runs the gameplay scene's controls. Start logs the screen, silences the bike sounds or the music
 * when the menu volumes are below 0.2, and enables one of two bikes based on stored prefs.
 * Pause_Fnc and Resume_Fnc switch Time.timeScale together with the pause panel and the on-screen
 * controls. The other handlers load scenes or close the quit prompt, and most of them show an
 * interstitial ad and then request the next one.
 */
using UnityEngine;

public class GameControlScript : MonoBehaviour {
	
	#region variables
	public GameObject HeavyBike,HarleyBike;
	public GameObject bikeSound,BikeStartSound,sound;
	public GameObject EasyTouchBrake,EasyTouchAccl,EasyTouchWheelie;
	public GameObject leftBtn,rightBtn;
	public GameObject Music,PausePanel,GameControl,RUSurePanel,GameOverPanel;
	public static bool checkforQuit;
	public static bool checkforPause;
	#endregion variables

	
	#region functions
	void Awake () 
	{
		// Resets time in case the previous scene left it at 0, as the Escape handler and Pause_Fnc
		// do here.
		Time.timeScale = 1;
	}
	
	// Use this for initialization
	void Start () 
	{
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("GamePlay");
		}
		checkforQuit = false;
		checkforPause = false;

		if(MainMenuPanelsScript.SoundVolume < 0.2)
		{
			bikeSound.GetComponent<AudioSource>().enabled = false;
			BikeStartSound.GetComponent<AudioSource>().enabled = false;
			sound.SetActive(false);
		}
		if(MainMenuPanelsScript.MusicVolume < 0.2)
		{
			Music.GetComponent<AudioSource>().enabled = false;
		}
		// GetInt returns 0 for a missing key, so a fresh install gets HeavyBike. HarleyBike needs
		// both BikeInUse 1 and BikeAvailable 1, and any other combination falls back to HeavyBike.
		if(PlayerPrefs.GetInt("BikeInUse") == 0)
		{
			HeavyBike.SetActive(true);
			HarleyBike.SetActive(false);
		}
		else if((PlayerPrefs.GetInt("BikeInUse") == 1) && (PlayerPrefs.GetInt("BikeAvailable") == 1))
		{
			HarleyBike.SetActive(true);
			HeavyBike.SetActive(false);
		}
		else
		{
			HeavyBike.SetActive(true);
			HarleyBike.SetActive(false);
		}
	}
	
	void Update () 
	{
		// Escape freezes time before loading MainMenu, and that scene's Awake sets timeScale back
		// to 1.
		if(Input.GetKey(KeyCode.Escape))
		{
			Time.timeScale = 0;
			bikeSound.GetComponent<AudioSource>().Stop();
			Application.LoadLevel("MainMenu");
		}
	}
	public void GotoMainMenu_Fnc()
	{

		// Shows the current interstitial and then requests the next one, the same pair used by the
		// other handlers.
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("MainMenu");
	}
	public void Pause_Fnc()
	{
		Time.timeScale = 0;
		checkforPause = true;
		PausePanel.SetActive(true);
		GameControl.SetActive(false );
		leftBtn.SetActive(false);
		rightBtn.SetActive(false);
		EasyTouchBrake.SetActive(false);
		EasyTouchAccl.SetActive(false);
		EasyTouchWheelie.SetActive(false);
		bikeSound.GetComponent<AudioSource>().Stop();
		BikeStartSound.GetComponent<AudioSource>().Stop();
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	public void Resume_Fnc()
	{
		Time.timeScale = 1;
		checkforPause = false;
		PausePanel.SetActive(false);
		GameControl.SetActive(true);
		// BikeControl 2 selects the left and right buttons; any other value, including a missing
		// key, selects the touch accelerate and brake controls.
		if(PlayerPrefs.GetInt("BikeControl") != 2)
		{
			EasyTouchAccl.SetActive(true);
			EasyTouchBrake.SetActive(true);
			leftBtn.SetActive(false);
			rightBtn.SetActive(false);
		}
		if(PlayerPrefs.GetInt("BikeControl") == 2)
		{
			leftBtn.SetActive(true);
			rightBtn.SetActive(true);
			EasyTouchAccl.SetActive(false);
			EasyTouchBrake.SetActive(false);
		}
		bikeSound.GetComponent<AudioSource>().Play();
	}
	
	public void Restart_Fnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("Night");
	}
	
	public void Yes_Fnc()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void NO_Fnc()
	{
		// Reopens whichever panel the quit prompt covered: the pause panel when there has been no
		// collision and no quit is pending, or the game-over panel once collision.collideOnce is
		// set.
		if(collision.collideOnce == false && checkforQuit == false)
		{
			PausePanel.SetActive(true);
		}
		if(collision.collideOnce == true)
		{
			GameOverPanel.SetActive(true);
		}
		RUSurePanel.SetActive(false);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	#endregion functions
}
