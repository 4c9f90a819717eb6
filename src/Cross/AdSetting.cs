/*
 * Ad placement slots with explicit values; None is -1, and no member uses zero.
 */
using UnityEngine;

namespace Cross {
	public enum AdSetting {
		None=-1,
		BannerMediation=1,
		InitializeInterstitial=2,
		ReslutInterstitial = 3,
		ExitDialog=4,
		IconLeft=5,
		IconCenter=6,
		IconRight=7,
		TitleMore=8,
	}
}
