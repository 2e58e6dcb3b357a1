/*
 * Exercises the ad, pay, share and signature wrappers after the menu has started the SDKs. AD_FILL
 * chooses which networks report an ad, and callbacks arrive as pipe-separated strings.
 * CallBackInfo maps event names to actions, and CallBackManager stores it under a string handle.
 */
using System;
using System.Reflection;
using android.content.pm;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
	/// <summary>
	/// The object's name is passed to ApplovinAds.Init, and this method forwards each event string
	/// to the AppLovin wrapper.
	/// </summary>
	private class AppLovinListener : MonoBehaviour
	{
		private void onAppLovinEventReceived(string ev)
		{
			BaseAds<ApplovinAds>.GetInstance().AdsCallback(ev);
		}
	}

	public SdkTests()
	{
		// The banner flags are static, so they are cleared here before the menu starts the SDKs.
		com.gdt.Main.bannerShown = false;
		com.tj.sdk.TJLestoreAD.bannerShown = false;
		Open();
		Run("wait 0.1");
	}

	private static void Fill(string networks)
	{
		Environment.SetEnvironmentVariable("AD_FILL", networks);
	}

	/// <summary>
	/// Counts the networks currently showing a banner, from 0 to 2.
	/// </summary>
	private static int BannersShown()
	{
		return (com.gdt.Main.bannerShown ? 1 : 0) + (com.tj.sdk.TJLestoreAD.bannerShown ? 1 : 0);
	}

	[Fact]
	public void StartInitsTheSdksAndAddsTheLestoreAds()
	{
		string started = log.ToString();
		Assert.Contains("UmengKey:YOUR_UMENG_IOS_APP_KEY", started);
		// The secret is printed masked, never as its value.
		Assert.Contains("### 微信Secret: ******", started);
		Assert.DoesNotContain("YOUR_WEIXIN_APP_SECRET", started);
		Assert.Contains("analytics started", started);
		Assert.Contains("UmengShare keys: QQ YOUR_QQ_APP_ID", started);
		Assert.Contains("[gdt] interstitial YOUR_GDT_INTERSTITIAL_ID for app YOUR_GDT_APP_ID", started);
		Assert.Contains("[gdt] banner YOUR_GDT_BANNER_ID for app YOUR_GDT_APP_ID", started);
		Assert.Contains("[lestore] init YOUR_LESTORE_AD_ID_1, YOUR_LESTORE_AD_ID_2, YOUR_LESTORE_AD_ID_3", started);
		Assert.Contains("[lestore] banner position 49", started);
		Assert.NotNull(TJSDK.Instance.GetComponent<TJLestoreAD>());
		Fill("gdt");
		GdtCallAndroid.ShowInsert();
		Run("wait 0.02");
		// The close callback arrives only after a short wait.
		Assert.Contains("OnGDTADCallBack:Insert|onADClose", log.ToString());
	}

	[Fact]
	public void ShowBannerKeepsOneNetworksBannerAndHidesIt()
	{
		// With every network filled, repeated shows keep exactly one banner, and repeated hides
		// stay at zero.
		Fill("all");
		for (int i = 0; i < 6; i++)
		{
			TJSDK.ShowBanner(true);
			Assert.Equal(1, BannersShown());
		}
		TJSDK.ShowBanner(false);
		Assert.Equal(0, BannersShown());
		TJSDK.ShowBanner(false);
		Assert.Equal(0, BannersShown());
	}

	[Theory]
	[InlineData("gdt", 1, 0)]
	[InlineData("lestore", 1, 0)]
	[InlineData("", 0, 1)]
	public void ShowInsertFallsBackToTheOtherNetwork(string fill, int closes, int failures)
	{
		Fill(fill);
		int closed = 0;
		int failed = 0;
		int plainClosed = 0;
		// Each round makes one insert with a CallBackInfo and one with a plain action. Either
		// network's fill gives both a close. With no fill, only the failure entry runs: "" gives 0
		// closes and 6 failures.
		for (int i = 0; i < 6; i++)
		{
			CallBackInfo cbi = new CallBackInfo();
			cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), () => closed++);
			cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), () => failed++);
			TJSDK.ShowInsert(cbi);
			Run("wait 0.1");
			TJSDK.ShowInsert(() => plainClosed++);
			Run("wait 0.1");
		}
		Assert.Equal(6 * closes, closed);
		Assert.Equal(6 * failures, failed);
		Assert.Equal(6 * closes, plainClosed);
	}

	[Fact]
	public void LestoreEventsRunTheirHandlesEntriesAndDropThemWhenDone()
	{
		int shown = 0;
		int closed = 0;
		CallBackInfo cbi = new CallBackInfo();
		cbi.Add(TJLestoreAD.AdType.展示视频.ToString(), () => shown++);
		cbi.Add(TJLestoreAD.AdType.关闭视频.ToString(), () => closed++);
		cbi.Add(TJLestoreAD.AdType.展示插屏.ToString(), () => shown++);
		Fill("lestore");
		// One filled video runs both its show and its close entries once.
		TJLestoreAD.ShowVideo(cbi);
		Run("wait 0.02");
		Assert.Equal(1, shown);
		Assert.Equal(1, closed);

		TJLestoreAD lestore = TJSDK.Instance.GetComponent<TJLestoreAD>();
		// A banner event without a handle touches nothing. The interstitial success runs its entry
		// and keeps the handle, and the failure, with its trailing message, removes it.
		string handle = CallBackManager.Set(cbi);
		lestore.TJLestoreAD_OnADCallBack("Banner|ShowSuccess");
		lestore.TJLestoreAD_OnADCallBack("Interstitial|ShowSuccess|" + handle);
		Assert.Equal(2, shown);
		Assert.Same(cbi, CallBackManager.Get(handle));
		lestore.TJLestoreAD_OnADCallBack("Video|RequestFailed|" + handle + "|no ad");
		Assert.Null(CallBackManager.Get(handle));
	}

	[Fact]
	public void GdtChecksLoadsAgainAndRunsTheCloseActionOnce()
	{
		GdtAds gdt = BaseAds<GdtAds>.GetInstance();
		Assert.False(gdt.IsInsertReady());
		Assert.False(gdt.IsBannerReady());
		// The substring starts at the last banner status line, so the reload message must follow
		// the latest check.
		Assert.Contains("Gdt 获取插屏广告", log.ToString().Substring(log.ToString().LastIndexOf("Banner状态")));
		Fill("gdt");
		Assert.True(gdt.IsInsertReady());
		Assert.True(gdt.IsBannerReady());
		gdt.PlayBanner(true);
		Assert.True(com.gdt.Main.bannerShown);
		int closed = 0;
		// A second close arrives by hand, yet the action runs once.
		gdt.ShowInterVideo(() => closed++);
		Run("wait 0.02");
		TJSDK.Instance.OnGDTADCallBack("Insert|onADClose");
		Assert.Equal(1, closed);
	}

	[Fact]
	public void VungleRunsTheFinishActionOnACompletedView()
	{
		VungleAds vungle = BaseAds<VungleAds>.GetInstance();
		vungle.Init("android-key", "ios-key");
		Assert.Contains("Vungle Init android key  android-keyVungle Init iOS key  ios-key", log.ToString());
		int finished = 0;
		// Without fill, the insert never finishes.
		vungle.ShowInterVideo(() => finished++);
		Run("wait 0.02");
		Assert.False(vungle.IsInsertReady());
		Assert.Equal(0, finished);
		Fill("vungle");
		Assert.True(vungle.IsIncentiReady());
		vungle.ShowIncentVideo(() => finished++);
		Run("wait 0.02");
		Assert.Equal(1, finished);
	}

	[Fact]
	public void AppLovinRunsTheFinishActionWhenHiddenAndLoadsAgain()
	{
		new GameObject("AppLovinListener").AddComponent<AppLovinListener>();
		ApplovinAds applovin = BaseAds<ApplovinAds>.GetInstance();
		// With no fill, the first load fails and is retried.
		applovin.Init("sdk-key", "AppLovinListener");
		Run("wait 0.02");
		Assert.Contains("fail go to load again", log.ToString());
		Assert.False(applovin.IsInsertReady());
		Fill("applovin");
		Run("wait 0.04");
		Assert.True(applovin.IsIncentiReady());
		Assert.True(applovin.IsInsertReady());
		int finished = 0;
		applovin.ShowInterVideo(() => finished++);
		Run("wait 0.02");
		Assert.Equal(1, finished);
		Assert.True(AppLovin.HasPreloadedInterstitial());
	}

	[Fact]
	public void PayResultsReachTheShopAndOnlyInsertClosesFinishAds()
	{
		// Result "2" shows BuyPay and then BuyFail after a wait. Result "0" unlocks level 2.
		Run("tap shopBtn", "tap shopItem1");
		TJSDK.Instance.OnPayResult("2");
		Assert.Equal("BuyPay", SpriteOf("buyResultSprite"));
		Run("wait 0.02");
		Assert.Equal("BuyFail", SpriteOf("buyResultSprite"));
		Run("tap shopItem1");
		TJSDK.Instance.OnPayResult("0");
		Assert.Equal(2, GlobalData.unLockNum);

		int finished = 0;
		// The static is set by reflection and cleared afterwards so it does not carry into other
		// tests. Both Insert closes run it, and the Banner close does not.
		typeof(TJSDK).GetField("AdFinishAct", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (Action)(() => finished++));
		TJSDK.Instance.OnADCallBack("Insert|onADClose");
		TJSDK.Instance.OnADCallBack("Insert|Close");
		TJSDK.Instance.OnADCallBack("Banner|onADClose");
		Assert.Equal(2, finished);
		typeof(TJSDK).GetField("AdFinishAct", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	[Fact]
	public void TheSignatureMatchesOnlyTheFirstSignaturesHashCode()
	{
		Signature first = new Signature(new byte[] { 0x30, 0x82, 0x01, 0xff });
		// Only the first entry's hash matches. The second entry's hash fails, and an empty list
		// matches nothing.
		PackageManager.appSignatures = new Signature[] { first, new Signature(new byte[] { 1, 2 }) };
		Assert.True(SignatureVerify.IsCorrectSignature(first.hashCode()));
		Assert.False(SignatureVerify.IsCorrectSignature(new Signature(new byte[] { 1, 2 }).hashCode()));
		PackageManager.appSignatures = new Signature[0];
		Assert.False(SignatureVerify.IsCorrectSignature(first.hashCode()));
	}
}
