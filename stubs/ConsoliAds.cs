// Stand-in for the ConsoliAds ad SDK: it logs each ad it would show. Whether a rewarded video is
// ready is its setting `rewardedVideoReady` (none by default); a shown video raises
// onRewardedVideoAdCompletedEvent. The rate-us address is the setting `rateUsURL`.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();
	public static event Action onRewardedVideoAdCompletedEvent;

	public bool rewardedVideoReady;
	public string rateUsURL = "market://details";

	public void ShowInterstitial(int placement) => Debug.Log("Ad: interstitial at placement " + placement);

	public bool IsRewardedVideoAvailable(int placement) => rewardedVideoReady;

	public void ShowRewardedVideo(int placement)
	{
		if (!rewardedVideoReady)
		{
			Debug.Log("Ad: no rewarded video ready at placement " + placement);
			return;
		}
		Debug.Log("Ad: rewarded video at placement " + placement + ", watched to the end");
		onRewardedVideoAdCompletedEvent?.Invoke();
	}

	public string RateUsURL() => rateUsURL;
}
