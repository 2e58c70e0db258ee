// The start menu (S1) and the components that no scene holds (C1 to C4), run as the engine runs them.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class StartMenuTests
{
	/// <summary>
	/// Prefix for the start menu script's commands.
	/// </summary>
	const string Menu = "MainMenuScript.";

	[Fact]
	public void S1_StartMenuSettingsInstructionsQuitAndStart()
	{
		// On the start menu the high score shows as the bare number, with no label.
		Start("StartMenu", "HighScore", 77);
		Assert.Equal("77", Text("HighScoreText"));
		Do(Menu + "Setting_Fnc");
		Assert.True(Shown("SoundON") && Shown("MusicON") && Shown("inst_btn") && !Shown("SoundOFF"));
		// The ON buttons save 0 to BtnSound and BGMusic and swap the icons. A second Setting_Fnc
		// closes settings and a third reopens them showing the OFF state.
		Do(Menu + "SoundON_Fnc", Menu + "MusicON_Fnc");
		Assert.Equal((0, 0), (Pref("BtnSound"), Pref("BGMusic")));
		Assert.True(Shown("SoundOFF") && Shown("MusicOFF") && !Shown("Sound") && !Shown("Music"));
		Do(Menu + "Setting_Fnc");
		Assert.False(Shown("SoundOFF") || Shown("MusicOFF") || Shown("inst_btn"));
		Do(Menu + "Setting_Fnc");
		Assert.True(Shown("SoundOFF") && Shown("MusicOFF") && !Shown("SoundON"));
		Do(Menu + "SoundOFF_Fnc", Menu + "MusicOFF_Fnc");
		Assert.Equal((1, 1), (Pref("BtnSound"), Pref("BGMusic")));
		Assert.True(Shown("Sound") && Shown("Music") && Shown("SoundON"));
		Do(Menu + "Instruction_Fnc");
		Assert.True(Shown("InstructionPanel") && !Shown("MainPanel"));
		// Escape on the restored main panel opens the quit prompt and hides both panels.
		Do(Menu + "BackfromInstr_Fnc", "key escape");
		Assert.True(Shown("QuitPanel") && !Shown("MainPanel") && !Shown("InstructionPanel"));
		Do(Menu + "No_Fnc", Menu + "RateUs_Fnc", Menu + "MoreGames");
		Assert.True(Shown("MainPanel") && !Shown("QuitPanel"));
		Assert.Equal(2, Said.Count(s => s.StartsWith("open URL: https://play.google.com/store/apps/")));
		Engine.FindScript<MainMenuScript>().Start_GamePlay_Fnc();
		// Starting the game shows the loading text and disables the high score text, and the next
		// frame loads Scene1.
		Assert.True(Shown("LoadingText") && !Obj("HighScoreText").GetComponent<UnityEngine.UI.Text>().enabled);
		Engine.Frame();
		Assert.Equal("Scene1", Engine.sceneName);
		// A second fresh boot checks that Yes_Fnc quits from the start menu.
		Start("StartMenu");
		Do(Menu + "Yes_Fnc");
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void S1_SettingsShowTheSavedSoundAndMusicState(int sound, int music)
	{
		Start("StartMenu");
		// The values are set after the scene loads, so Setting_Fnc must read them when it opens.
		PlayerPrefs.SetInt("BtnSound", sound);
		PlayerPrefs.SetInt("BGMusic", music);
		Do(Menu + "Setting_Fnc");
		Assert.Equal((sound == 1, sound == 0, sound == 1), (Shown("SoundON"), Shown("SoundOFF"), Shown("Sound")));
		Assert.Equal((music == 1, music == 0, music == 1), (Shown("MusicON"), Shown("MusicOFF"), Shown("Music")));
	}

	/// <summary>
	/// Makes a new object holding the component, for components that no scene holds.
	/// </summary>
	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void C1_GuiLayerDrawsScaledAndItsButtonLoadsTheStartMenu()
	{
		Start("MainMenu");
		// Drawing happens at width 2048 and the check runs at 1024, and every record carries x2.
		// The button's x of 412 is (1024 − 200) / 2.
		UnityEngine.Screen.width = 2048;
		Add<GuiLayer>("GuiLayer");
		Engine.Frame();
		UnityEngine.Screen.width = 1024;
		Assert.Equal(new[] { "Box (0, -4, 1024, 30) x2 \"\"", "Label (0, 0, 0, 0) x2 \"Multi layers example\"", "Button (412, 700, 200, 50) x2 \"Main menu\"" }, GUI.drawn);
		GUI.Click("Main menu");
		Engine.Frame();
		Assert.Equal("StartMenu", Engine.sceneName);
	}

	[Fact]
	public void C2_ReleasingAnyEasyButtonLoadsTheStartMenuWhileExitButtonLives()
	{
		Start("MainMenu");
		Add<ExitButton>("ExitButton");
		GameObject button = Add<EasyButton>("AnyButton").gameObject;
		// Pressing alone keeps the scene. Releasing loads the start menu, and a later release on
		// another button leaves a single load line.
		Engine.Pointer(button, true);
		Engine.Frame();
		Assert.Equal("MainMenu", Engine.sceneName);
		Engine.Pointer(button, false);
		Engine.Frame();
		Assert.Equal("StartMenu", Engine.sceneName);
		Engine.Pointer(Add<EasyButton>("Other").gameObject, false);
		Engine.Frame();
		Assert.Single(Said, s => s == "scene loaded: StartMenu");
	}

	[Fact]
	public void C3_BulletFliesForTwoSecondsOfRealTime()
	{
		Start("MainMenu");
		Bullet bullet = Add<Bullet>("Bullet");
		// One second of normal time moves the bullet 0.8 along z. With timeScale 0 it is still
		// destroyed after 1.1 more seconds.
		Engine.RunSeconds(1);
		Assert.Equal(0.8f, bullet.transform.position.z, 2);
		Time.timeScale = 0;
		Engine.RunSeconds(1.1f);
		Assert.False(bullet.gameObject);
	}

	/// <summary>
	/// Adds effect T with a shader on a new Camera object and lets the caller adjust it. It then
	/// runs a frame and returns the last material blitted, or null.
	/// </summary>
	static Material Render<T>(System.Action<T> set = null) where T : ImageEffectBase
	{
		Start("MainMenu");
		T effect = Add<T>("Camera");
		effect.shader = new Shader("effect");
		set?.Invoke(effect);
		// Clearing first means a null result says this frame blitted nothing.
		Graphics.lastMaterial = null;
		Engine.Frame();
		return Graphics.lastMaterial;
	}

	[Fact]
	public void C4_ImageEffectsHandTheirValuesToTheMaterialAndBlit()
	{
		Texture ramp = new Texture2D(2, 2) { name = "ramp" };
		// The defaults checked: a threshold of 0.04, a twirl angle of 50 with centre x 0.5 and z
		// 0.3, and a vortex w of 0.4.
		Assert.Equal(0.04f, Render<EdgeDetectEffect>().GetFloat("_Treshold"), 5);
		Material m = Render<TwirlEffect>();
		Assert.Equal((50f, 0.5f, 0.3f), (m.GetFloat("_Angle"), m.GetVector("_CenterRadius").x, m.GetVector("_CenterRadius").z));
		Assert.Equal(0.4f, Render<VortexEffect>().GetVector("_CenterRadius").w);
		m = Render<GrayscaleEffect>(e => { e.textureRamp = ramp; e.rampOffset = 0.25f; });
		Assert.Equal((ramp, 0.25f), (m.GetTexture("_RampTex"), m.GetFloat("_RampOffset")));
		Assert.Same(ramp, Render<ColorCorrectionEffect>(e => e.textureRamp = ramp).GetTexture("_RampTex"));
		Assert.NotNull(Render<SepiaToneEffect>());
		Camera cam = Engine.Find("Camera").GetComponent<Camera>();
		// The camera's destination ends up holding its source texture.
		Assert.Same(cam.source, cam.destination.contents);
	}

	[Fact]
	public void C4_ImageEffectBaseTurnsOffWithoutSupportOrShaderAndDropsItsMaterial()
	{
		// Disabling the effect destroys its material. A null shader, an unsupported shader or no
		// image effect support each mean no blit, and the effect disables itself.
		Material m = Render<SepiaToneEffect>();
		Engine.FindScript<SepiaToneEffect>().enabled = false;
		Assert.False(m);
		Assert.Null(Render<SepiaToneEffect>(e => e.shader = null));
		Assert.False(Engine.FindScript<SepiaToneEffect>().enabled);
		Assert.Null(Render<SepiaToneEffect>(e => e.shader.isSupported = false));
		Assert.False(Engine.FindScript<SepiaToneEffect>().enabled);
		// The finally block restores the static flag, so later tests still see image effect
		// support.
		SystemInfo.supportsImageEffects = false;
		try { Assert.Null(Render<SepiaToneEffect>()); }
		finally { SystemInfo.supportsImageEffects = true; }
		Assert.False(Engine.FindScript<SepiaToneEffect>().enabled);
	}
}
