// Stand-ins for the Vungle and AppLovin ad plugins: with an ad to show (AD_FILL) an ad plays to the
// end; Vungle raises its events and AppLovin sends its events to the listener object, next frame.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
	public bool IsCompletedView;

	public double TimeWatched;

	public double TotalDuration;
}

public static class Vungle
{
	public static event Action onAdStartedEvent;

	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

	public static event Action<bool> adPlayableEvent;

	public static void init(string androidAppId, string iosAppId, string windowsAppId)
	{
		Host.Post(delegate
		{
			if (adPlayableEvent != null)
			{
				adPlayableEvent(isAdvertAvailable());
			}
		});
	}

	public static void setSoundEnabled(bool isEnabled)
	{
	}

	public static bool isAdvertAvailable()
	{
		return AdSetting.Has("vungle");
	}

	public static void playAd(bool incentivized, string user, int orientation)
	{
		if (!isAdvertAvailable())
		{
			return;
		}
		Host.Post(delegate
		{
			if (onAdStartedEvent != null)
			{
				onAdStartedEvent();
			}
			if (onAdFinishedEvent != null)
			{
				onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = 15, TotalDuration = 15 });
			}
		});
	}
}

public static class AppLovin
{
	private static string listener;

	private static bool interstitialLoaded;

	private static bool rewardedLoaded;

	public static void SetSdkKey(string key)
	{
	}

	public static void InitializeSdk()
	{
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listener = gameObjectName;
	}

	public static void LoadRewardedInterstitial()
	{
		rewardedLoaded = AdSetting.Has("applovin");
		Send(rewardedLoaded ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
	}

	public static void PreloadInterstitial()
	{
		interstitialLoaded = AdSetting.Has("applovin");
		Send(interstitialLoaded ? "LOADEDINTER" : "LOADINTERFAILED");
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewardedLoaded;
	}

	public static bool HasPreloadedInterstitial()
	{
		return interstitialLoaded;
	}

	public static void ShowInterstitial()
	{
		if (interstitialLoaded)
		{
			interstitialLoaded = false;
			Send("DISPLAYEDINTER");
			Send("HIDDENINTER");
		}
	}

	public static void ShowRewardedInterstitial()
	{
		if (rewardedLoaded)
		{
			rewardedLoaded = false;
			Send("DISPLAYEDREWARDED");
			Send("REWARDAPPROVEDINFO|1|coin");
			Send("HIDDENREWARDED");
		}
	}

	private static void Send(string ev)
	{
		com.unity3d.player.UnityPlayer.UnitySendMessage(listener, "onAppLovinEventReceived", ev);
	}
}
