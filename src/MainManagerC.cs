using UnityEngine;

using Cross.Android.Ad;

/// <summary>
/// Loads and shows the interstitial through the AdController that the scene gives it.
/// </summary>
public class MainManagerC : SingletonDontDestroy<MainManagerC>
{
	[SerializeField]
	private AdController interstitial;

	public static void LoadInterstitial() {
		if (instance == null || instance.interstitial == null) {
			return;
		}
		instance.interstitial.Load();
	}

	public static void ShowInterstitial() {
		if (instance == null || instance.interstitial == null) {
			return;
		}
		instance.interstitial.Show();
	}
}
