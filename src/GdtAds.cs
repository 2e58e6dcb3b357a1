/*
 * Runs ads through the Android bridge in GdtCallAndroid. Callers pass a completion action when
 * showing an ad, and the bridge later reports events back to AdsCallback, which runs that action
 * when an insert ad closes. The readiness checks call LoadInsert whenever an ad is not ready.
 */
using UnityEngine;


public class GdtAds : BaseAds<GdtAds> {


	public static  bool showBanner = false;

	/// <summary>
	/// Both show methods write this field, so a later call replaces a callback that has not run
	/// yet.
	/// </summary>
	static System.Action finishAct;


	/// <summary>
	/// key[0] is read here before anything else, so an empty array throws.
	/// </summary>
	public	override	void Init(params string[] key)
	{
		
		Debug.Log("TJSDK  Gdt Init AppId  "+key[0]);
		GdtCallAndroid.Init(key);
		LoadInsert();
	}
	
	
	public	override	void PlayBanner(bool show)
	{		
		GdtCallAndroid.ShowBanner(show);
	}
	
	public	override	void ShowIncentVideo(System.Action ac=null)
	{
		
		if(ac != null){
			finishAct = ac;
		}else{
			finishAct = null;
		}
		
		ShowRewardedInterstitial();
	}


	public override void ShowInterVideo (System.Action ac=null)
	{
	
		if(ac != null){
				finishAct = ac;
			}else{
				finishAct = null;
			}
		

		ShowInterstitial();
	}
	
	public	override	void ShowInterstitial()
	{
		Debug.Log("TJSDK  Gdt 调用播放插屏广告  ");
		GdtCallAndroid.ShowInsert();
	}
	
	public	override	void ShowRewardedInterstitial()
	{		
	}

	/// <summary>
	/// Expects "Kind|event" text, for example "Insert|onADClose". Kinds and events it does not know
	/// are ignored. A "Banner" or "Insert" string with no '|' makes strs[1] throw.
	/// </summary>
	public	override	void AdsCallback(string str)
	{
		Debug.Log("TJSDKAdsCallback: "+str);
			string[] strs = str.Split('|');
		switch (strs[0]) {
		case "Banner":
			switch (strs[1]) {
			case "onADReceive":
				Debug.Log("接收到Banner广告");
				break;
			case "onNoAD":
				Debug.Log("无Banner广告");
				break;
			}
			break;
		case "Insert":
			switch (strs[1]) {
			case "onADReceive":
				Debug.Log("已展示插屏广告");
				break;
			case "onNoAD":
				Debug.Log("无插屏广告");
				break;
			case "onADClose":
				Debug.Log("关闭插屏广告");
					 
					if(finishAct != null){
							finishAct();
						}
						// Clearing the field means each stored callback runs at most once.
						finishAct = null;
				break;

			}
			break;
		}
	}
		
	
	
	public	override	void LoadIncentVideo()
	{
		
	}
	
	
	public	override	void LoadInsert()
	{
		Debug.Log("TJSDK  Gdt 获取插屏广告  ");
		GdtCallAndroid.LoadInsert();
	}
	
	public	override	bool IsBannerReady()
	{
		Debug.Log("TJSDK检测 Gdt Banner状态");
		if(GdtCallAndroid.IsBannerReady()){
			Debug.Log("TJSDKGdt Banner加载好啦");
			return true;
		}else{
			Debug.Log("TJSDKGdt Banner没加载好");
			LoadInsert();
		}
		return false;
		
	}
	

	public	override	bool IsIncentiReady ()
	{
	
		return false;
	}
	
	
	public	override	bool IsInsertReady ()
	{
		Debug.Log("TJSDK检测 Gdt 插频状态");
		if(GdtCallAndroid.IsInsertReady()){
			Debug.Log("TJSDKGdt 插频加载好啦");
		
				
				return true;
		}else{
			Debug.Log("TJSDKGdt 插频没加载好");
			LoadInsert();
		}
		return false;
	}	
}
