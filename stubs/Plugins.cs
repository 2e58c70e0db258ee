// Stand-ins for the plug-ins that src/ calls (not their makers' code), written from its calls.
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Ad service stand-in, no network: one interstitial at a time, shown as a printed line.</summary>
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();
	bool loaded;
	public static AdmobAd Instance() { return instance; }
	public bool interstitialLoaded { get { return loaded; } }
	public void LoadInterstitialAd(bool isHidden) { loaded = true; }
	public void ShowInterstitialAd()
	{
		if (!loaded) return;
		loaded = false;
		Engine.Say("ad shown");
	}
}

/// <summary>Analytics service stand-in, no network: a logged screen is a printed line.</summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) { Engine.Say("screen: " + title); }
}

/// <summary>
/// A small working replacement for EasyTouch's on-screen button: while it is held
/// On_ButtonPress fires every frame, and On_ButtonUp fires on release.
/// </summary>
public class EasyButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public delegate void ButtonHandler(string buttonName);
	public static event ButtonHandler On_ButtonPress;
	public static event ButtonHandler On_ButtonUp;
	public string buttonName;
	bool held;

	void Update() { if (held) On_ButtonPress?.Invoke(buttonName); }
	public void OnPointerDown(PointerEventData eventData) { held = true; }
	public void OnPointerUp(PointerEventData eventData)
	{
		held = false;
		On_ButtonUp?.Invoke(buttonName);
	}
}

/// <summary>Stand-in for the image-effect helper: hands the values to the material and blits.</summary>
public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		Graphics.Blit(source, destination, material);
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>Play Games plug-in type; nothing calls a member of it.</summary>
	public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>Play Games plug-in type; nothing calls a member of it.</summary>
	public class Invitation { }
	/// <summary>Play Games plug-in type; nothing calls a member of it.</summary>
	public class TurnBasedMatch { }
}
