/*
 * Drives the main menu: it shows the stored high score, toggles the music and button-sound
 * settings kept in PlayerPrefs, swaps between the main, instruction, quit and settings views, and
 * loads the gameplay scene. Most buttons show an interstitial ad and immediately request the next
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {
	#region variables
	public GameObject MusicON,MusicOFF;
	public GameObject SoundON,SoundOFF;
	public GameObject QuitPanel;
	public GameObject MainPanel,inst_btn;
	public GameObject Sound,Music;
	public Text HighScoreText;
	public GameObject LoadingText;
	public GameObject InstructionPanel;
	/// <summary>
	/// True while the settings toggles are hidden; Setting_Fnc flips it on each press.
	/// </summary>
	private bool instCheck;
	#endregion variables
	

	#region functions
	void Awake ()
	{
		Time.timeScale = 1;
		// Writing each value back with a default of 1 stores "on" at first launch, so later reads
		// without a default see 1.
		PlayerPrefs.SetInt("BtnSound",PlayerPrefs.GetInt("BtnSound",1));
		PlayerPrefs.SetInt("BGMusic",PlayerPrefs.GetInt("BGMusic",1));
	}
	
	void Start ()
	{
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		// A missing HighScore key shows as 0.
		HighScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();

		instCheck = true;

	}
	
	void Update ()
	{
		// GetKey stays true every frame the key is held, so the quit panel keeps being shown;
		// No_Fnc is the way to dismiss it.
		if(Input.GetKey(KeyCode.Escape))
		{
			MainPanel.SetActive(false);
			InstructionPanel.SetActive(false);
			QuitPanel.SetActive(true);
		}
		
	}
	
	public void Start_GamePlay_Fnc()
	{
		// Hides the score and shows the loading text before the scene load starts.
		HighScoreText.enabled = false;
		LoadingText.SetActive(true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("Scene1");
	}
	
	public void MusicON_Fnc ()
	{
		// Pressing the ON button turns music off: it stores 0, disables the Music object and swaps
		// in the OFF button. MusicOFF_Fnc does the reverse, and the Sound pair works the same way
		// with BtnSound.
		PlayerPrefs.SetInt("BGMusic",0);
		Music.SetActive(false);
		MusicON.SetActive(false);
		MusicOFF.SetActive(true);
	}
	public void MusicOFF_Fnc()
	{
		PlayerPrefs.SetInt("BGMusic",1);
		Music.SetActive(true);
		MusicOFF.SetActive(false);
		MusicON.SetActive(true);
	}
	public void SoundON_Fnc()
	{
		PlayerPrefs.SetInt("BtnSound",0);
		Sound.SetActive(false);
		SoundON.SetActive(false);
		SoundOFF.SetActive(true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	public void SoundOFF_Fnc()
	{
		PlayerPrefs.SetInt("BtnSound",1);
		Sound.SetActive(true);
		SoundOFF.SetActive(false);
		SoundON.SetActive(true);
	}
	
	public void Instruction_Fnc()
	{
		MainPanel.SetActive(false);
		InstructionPanel.SetActive(true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	public void BackfromInstr_Fnc()
	{
		InstructionPanel.SetActive(false);
		MainPanel.SetActive(true);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	public void Yes_Fnc ()
	{
		Application.Quit();
	}
	public void No_Fnc()
	{
		QuitPanel.SetActive(false);
		MainPanel.SetActive(true);

		AdmobAd.Instance().ShowInterstitialAd();

		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	public void RateUs_Fnc()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.exampleapps.bike.racer.grand.theft.rider&hl=en");
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	/// <summary>
	/// Toggles the settings row. When opening, it sets each ON/OFF button and the Music and Sound
	/// objects from the stored prefs, where 0 means off. When closing, it hides all four toggles
	/// and inst_btn.
	/// </summary>
	public void Setting_Fnc()
	{
		if(instCheck == true)
		{
			if(PlayerPrefs.GetInt("BtnSound")==0)
			{
				SoundON.SetActive(false);
				SoundOFF.SetActive(true);
				Sound.SetActive(false);
			}
			else
			{
				SoundOFF.SetActive(false);
				SoundON.SetActive(true);
				Sound.SetActive(true);
			}
			if(PlayerPrefs.GetInt("BGMusic")==0)
			{
				MusicON.SetActive(false);
				MusicOFF.SetActive(true);
				Music.SetActive(false);
			}
			else
			{
				MusicOFF.SetActive(false);
				MusicON.SetActive(true);
				Music.SetActive(true);
			}
			inst_btn.SetActive(true);
			instCheck = false;
		}
		else
		{
			MusicON.SetActive(false);
			MusicOFF.SetActive(false);
			SoundON.SetActive(false);
			SoundOFF.SetActive(false);
			inst_btn.SetActive(false);
			instCheck = true;
		}
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	#endregion functions

}
