// Stand-in for the GDT ad SDK's Java bridge (com.gdt.Main): with an ad to show (AD_FILL) the
// interstitial is shown and closed and the banner shows; events reach the callback object next frame.
using com.unity3d.player;
using UnityEngine;

namespace com.gdt
{
	public class Main
	{
		internal static bool bannerShown;

		private static string callObject;

		private static string callMethod;

		public static void setCallBack(string gameObject, string methodName)
		{
			callObject = gameObject;
			callMethod = methodName;
		}

		public static void initInsert(string appId, string posId)
		{
			Debug.Log("[gdt] interstitial " + posId + " for app " + appId);
		}

		public static void initBanner(string appId, string posId, int pos)
		{
			Debug.Log("[gdt] banner " + posId + " for app " + appId);
		}

		public static bool isInsertReady()
		{
			return AdSetting.Has("gdt");
		}

		public static bool isBannerReady()
		{
			return AdSetting.Has("gdt");
		}

		public static void showInsert()
		{
			if (AdSetting.Has("gdt"))
			{
				Send("Insert|onADReceive");
				Send("Insert|onADClose");
			}
			else
			{
				Send("Insert|onNoAD");
			}
		}

		public static void showBanner()
		{
			bannerShown = AdSetting.Has("gdt");
			Send(bannerShown ? "Banner|onADReceive" : "Banner|onNoAD");
		}

		public static void closeBanner()
		{
			bannerShown = false;
		}

		private static void Send(string message)
		{
			UnityPlayer.UnitySendMessage(callObject, callMethod, message);
		}
	}
}
