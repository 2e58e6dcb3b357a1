// Stand-in for the channel's Java SDK (com.tj.sdk): the Lestore ads, which show and close when
// AD_FILL has lestore, and the payment, which always answers unpaid unless a test's own code sets it.
using com.unity3d.player;

namespace com.tj.sdk
{
	public class TJLestoreAD
	{
		internal static bool bannerShown;

		public void Init(string appId, string interstitialId, string videoId)
		{
			UnityEngine.Debug.Log("[lestore] init " + appId + ", " + interstitialId + ", " + videoId);
		}

		public void UpdateBannerPos(int pos)
		{
			UnityEngine.Debug.Log("[lestore] banner position " + pos);
		}

		public void ShowBanner(bool show)
		{
			bannerShown = show && AdSetting.Has("lestore");
			if (show)
			{
				Send(bannerShown ? "Banner|ShowSuccess" : "Banner|RequestFailed");
			}
		}

		public void ShowInterstitial(string handle)
		{
			if (AdSetting.Has("lestore"))
			{
				Send("Interstitial|ShowSuccess|" + handle);
				Send("Interstitial|OnClose|" + handle);
			}
			else
			{
				Send("Interstitial|RequestFailed|" + handle);
			}
		}

		public void ShowVideo(string handle)
		{
			if (AdSetting.Has("lestore"))
			{
				Send("Video|RequestSuccess|" + handle);
				Send("Video|ShowSuccess|" + handle);
				Send("Video|OnClose|" + handle);
			}
			else
			{
				Send("Video|RequestFailed|" + handle + "|no ad");
			}
		}

		private static void Send(string message)
		{
			UnityPlayer.UnitySendMessage("TJSDK", "TJLestoreAD_OnADCallBack", message);
		}
	}

	public class TJPay
	{
		/// <summary>Only a test's own code sets this.</summary>
		internal static bool answerPaid;

		/// <summary>Answers "0" (paid) or "1" (unpaid) to TJSDK.OnPayResult on a later frame.</summary>
		public static void Pay(string moneyAmount, string productName)
		{
			UnityEngine.Debug.Log("[pay] " + productName + " for " + moneyAmount);
			UnityPlayer.UnitySendMessage("TJSDK", "OnPayResult", answerPaid ? "0" : "1");
		}
	}
}
