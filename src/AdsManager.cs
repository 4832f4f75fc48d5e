using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads, through the ad service's "rewardedVideo" placement.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static void initVideoAds(){
		if (Config.isIOS()) {
			Advertisement.Initialize(Config.unityVideoAdsIDiOS);
		} else {
			Advertisement.Initialize(Config.unityVideoAdsID);
		}
	}

	public static bool isVideoReady(){
		return Advertisement.IsReady("rewardedVideo");
	}

	public static void showRewardedVideo(){
		if (isVideoReady()) {
			Advertisement.Show("rewardedVideo");
		}
	}
}
