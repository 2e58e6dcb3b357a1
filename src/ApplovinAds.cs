/*
 * Wraps the AppLovin SDK behind the BaseAds contract. At Init it preloads one rewarded ad and one
 * interstitial ad, and it loads them again whenever a load fails or a shown ad closes. The show
 * methods store the caller's completion action and the matching loader in static fields.
 * AdsCallback receives the SDK's event strings and, on a HIDDEN event, runs that action and then
 * that loader. Init must run before any show or readiness call.
 */
using UnityEngine;


public class ApplovinAds : BaseAds<ApplovinAds>

{

	public static  bool showBanner = false;
	/// <summary>
	/// finishtodo is the action to run when the current ad closes. loadVideo is the loader to run
	/// after that, so the ad type just shown is the one refilled. Both are static, and a second
	/// show before the first ad closes overwrites them.
	/// </summary>
	static System.Action finishtodo, loadVideo;
	
	/// <summary>
	/// key[0] is the SDK key and key[1] is the listener name. With fewer than two keys an
	/// IndexOutOfRangeException is thrown before either preload starts.
	/// </summary>
	public	override	void Init(params string[] key)
	{
		
		UnityEngine.Debug.Log("DALBETOApplovin Init key"+key[0]);
		
		AppLovin.SetSdkKey(key[0]);			
		AppLovin.InitializeSdk ();
		AppLovin.SetUnityAdListener(key[1]);
		LoadIncentVideo();
		LoadInsert();
	}
	/// <summary>
	/// Only the flag is recorded; no banner is shown, and IsBannerReady always reports false.
	/// </summary>
	public	override	void PlayBanner(bool show)
	{
		showBanner = show;
	}
	
	public	override	void ShowIncentVideo(System.Action ac = null)
	{
		if(ac != null){
			finishtodo = ac;
		}else{
			finishtodo = null;
		}
		// Points the close event at the rewarded loader, so the rewarded slot is refilled after
		// this ad.
		loadVideo = LoadIncentVideo;
		
		ShowRewardedInterstitial();
	}
	
	public override void ShowInterVideo (System.Action ac = null){

		if(ac != null){
				finishtodo = ac;
			}else{
				finishtodo = null;
			}
			loadVideo = LoadInsert;
		
		ShowInterstitial();
		}
	
	public	override	void ShowInterstitial()
	{
		UnityEngine.Debug.Log("YXC展示Applovin插屏视频");
		AppLovin.ShowInterstitial();
	}
	
	public	override	void ShowRewardedInterstitial()
	{
		UnityEngine.Debug.Log("YXC展示Applovin激励视频");
		AppLovin.ShowRewardedInterstitial();
	}
	
	/// <summary>
	/// Events are matched by substring in this fixed order, and only the first matching branch
	/// runs. Each failed load starts a new load straight away.
	/// </summary>
	public	override	void AdsCallback(string ev)
	{
		UnityEngine.Debug.Log("DALBETO  回调信息  "+ev);
			if(ev.Contains("REWARDAPPROVEDINFO")){
			string[] strs = ev.Split('|');
			// A reward event needs at least three '|'-separated fields. For example,
			// "REWARDAPPROVEDINFO|10|coins" gives amount 10 and currency "coins". Fewer fields, or
			// a non-numeric second field, makes this throw.
			double amount =double.Parse(strs[1]);
			string currency = strs[2];
			UnityEngine.Debug.Log("DALBETO  applovin视频开始播放  ");
		}else if(ev.Contains("LOADEDREWARDED")){
			UnityEngine.Debug.Log("YXCload applovin reward video success");
			}else if(ev.Contains("LOADEDINTER")){
				UnityEngine.Debug.Log("YXCload applovin inter video success");
			}else if(ev.Contains("LOADREWARDEDFAILED")){
			UnityEngine.Debug.Log("YXCload applovin  reward video fail go to load again");
			LoadIncentVideo();
		}else if(ev.Contains("LOADINTERFAILED")){
			UnityEngine.Debug.Log("YXCload applovin inter video fail go to load again");
			LoadInsert();
		}
		else if(ev.Contains("HIDDENREWARDED")||ev.Contains("HIDDENINTER")){
				UnityEngine.Debug.Log("YXCapplovin视频播放完成，现在取下次视频");
				// The action is cleared after it runs, so a later close without a new show does
				// not repeat it. loadVideo then refills whichever ad type was shown.
				if(finishtodo != null){
						finishtodo();
					}
					finishtodo = null;
						loadVideo();
		}
		
	}
	
	
	public	override	void LoadIncentVideo()
	{
		UnityEngine.Debug.Log("YXC获取Applovin视频");
			AppLovin.LoadRewardedInterstitial();

	}
	
	
	public	override	void LoadInsert()
	{
		UnityEngine.Debug.Log("YXC获取Applovin 插频");
			AppLovin.PreloadInterstitial();

	}
	
	public	override	bool IsBannerReady()
	{
		return false;
	}
	
	/// <summary>
	/// A not-ready answer also starts a load, so polling this keeps requesting a rewarded ad until
	/// one is available.
	/// </summary>
	public	override	bool IsIncentiReady()
	{
		
		if(AppLovin.IsIncentInterstitialReady()){
			UnityEngine.Debug.Log("YXCapplovin 视频加载好啦");
			return true;
		}else{
			UnityEngine.Debug.Log("YXCapplovin 视频没加载好");
			LoadIncentVideo();
		}
		return false;
		
	}
	
	public	override	bool IsInsertReady()
	{
		// Same polling rule as IsIncentiReady, applied to the interstitial slot.
		if(AppLovin.HasPreloadedInterstitial()){
			UnityEngine.Debug.Log("YXCapplovin 插频加载好啦");
					return true;
		}else{
			UnityEngine.Debug.Log("YXCapplovin 插频没加载好");
					LoadInsert();
		}
		return false;
	}	
	
}
