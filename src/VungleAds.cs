/*
 * Adapts the Vungle SDK to BaseAds. The load methods are empty, and both show methods play an ad
 * through Vungle.playAd, differing only in the rewarded flag and tag. The constructor, run once
 * through GetInstance, subscribes to the SDK's events. A completed view becomes a "HIDDENREWARDED"
 * event for AdsCallback, which runs and then clears the stored completion action.
 */
using UnityEngine;


public class VungleAds : BaseAds<VungleAds>{

	/// <summary>
	/// Every new object subscribes again. GetInstance creates only one, so the handlers attach
	/// once.
	/// </summary>
	public	VungleAds()
	{
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
		Vungle.adPlayableEvent += adPlayableEvent;
	}
	
	public	static  bool showBanner = false;
	/// <summary>
	/// A single static slot serves both show paths, so the latest show replaces any action still
	/// pending.
	/// </summary>
	static System.Action finishtodo;
	
	/// <summary>
	/// The first two keys go to Vungle.init in order, with an empty third argument. Fewer than two
	/// keys throws IndexOutOfRangeException. Sound is turned off for every later ad.
	/// </summary>
	public	override	void Init(params string[] key)
	{

		UnityEngine.Debug.Log("DALBETO  Vungle Init android key  "+key[0]+"Vungle Init iOS key  "+key[1]);
		
		Vungle.init( key[0],key[1], string.Empty );
		
		Vungle.setSoundEnabled( false );
	}
	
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
		ShowRewardedInterstitial();
	}
	
	
	public	override	void ShowInterVideo(System.Action ac = null)
	{
		if(ac != null){
			finishtodo = ac;
		}else{
			finishtodo = null;
		}
		
		ShowInterstitial();
	}

	public	override	void ShowInterstitial()
	{
		UnityEngine.Debug.Log("DALBETO 展示Vungle插屏视频");
		// Passes false with no tag for a non-rewarded play. The rewarded call passes true and
		// "user-tag"; both pass 6.
		Vungle.playAd(false,string.Empty,6);
	}
	
	public	override	void ShowRewardedInterstitial()
	{
		UnityEngine.Debug.Log("DALBETO 展示Vungle激励视频");
		Vungle.playAd(true,"user-tag",6);
	}
	
	public	override	void AdsCallback(string ev)
	{
		
		if(ev.Contains("REWARDAPPROVEDINFO")){
			string[] strs = ev.Split('|');
			double amount =double.Parse(strs[1]);
			string currency = strs[2];

			UnityEngine.Debug.Log("DALBETO complete Vungle video");
		}else if(ev.Contains("LOADEDREWARDED")){
			UnityEngine.Debug.Log("DALBETO load Vungle success");
		}else if(ev.Contains("LOADREWARDEDFAILED")){
			
			UnityEngine.Debug.Log("DALBETO load Vungle fail go to load again");
			// LoadIncentVideo is empty, so this branch only logs.
			LoadIncentVideo();
		}
		else if(ev.Contains("HIDDENREWARDED")){
			UnityEngine.Debug.Log("DALBETO Vungle视频/插屏 播放完成，Vungle自动取下次视频/插屏");
            if (finishtodo != null){ 
					finishtodo();
				}
				finishtodo = null;
			
		}
		
	}
	
	
	public	override	void LoadIncentVideo(){}
	
	
	public	override	void LoadInsert(){}
	
	public	override	bool IsBannerReady()
	{
		return false;
	}
	
	public	override	bool IsIncentiReady()
	{
		
		if(Vungle.isAdvertAvailable()){
			UnityEngine.Debug.Log("DALBETO Vungle 视频加载好啦");
			return true;
		}else{
			UnityEngine.Debug.Log("DALBETO Vungle 视频没加载好");
			return false;			
		}
	}
	
	public	override	bool IsInsertReady()
	{
		// Both readiness checks query the same isAdvertAvailable, so they always agree.
		if(Vungle.isAdvertAvailable()){
			UnityEngine.Debug.Log("DALBETO Vungle inter video加载好啦");
			return true;
		}else{
			UnityEngine.Debug.Log("DALBETO Vungle inter video视频没加载好");
			return false;			
		}
	}
	
	
	#region DALBETO Vungle广告展示监听
	
	void onAdStartedEvent()
	{
		Debug.Log("DALBETO onAdStartedEvent" );
	}
	
	void onAdFinishedEvent( AdFinishedEventArgs arg )
	{
		Debug.Log("DALBETO onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " +
		          arg.IsCompletedView );
		// A skipped or partial view sends nothing. finishtodo then stays set and runs after the
		// next completed view, unless a new show replaces it first.
		if (arg.IsCompletedView)
		{
			AdsCallback("HIDDENREWARDED");
		}
	}
	
	void adPlayableEvent( bool playable )
	{
		Debug.Log("DALBETO adPlayableEvent: " + playable );
	}
	
	
	#endregion
	
}
