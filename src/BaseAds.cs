/*
 * Abstract ad-provider contract with a lazily created singleton for each type. Each subclass
 * passes itself as T, so BaseAds<ApplovinAds> and BaseAds<VungleAds> each keep their own static
 * instance.
 */
using System;

public abstract class BaseAds<T> where T : new()

{



	
	private static T instance;
	
	/// <summary>
	/// Banner展示
	/// </summary>
	/// <param name="show">如果是真，则显示Banner.如果是假，否则隐藏Banner.</param>
	public abstract void PlayBanner(bool show);

	public abstract void ShowIncentVideo(System.Action ac=null);


	public abstract void ShowInterVideo(System.Action ac=null);
	
	public abstract void ShowInterstitial();
	
	public abstract void ShowRewardedInterstitial();

	public  abstract void LoadIncentVideo();
	
	public  abstract void LoadInsert();

	public abstract bool IsBannerReady ();
	
	public abstract bool IsIncentiReady ();
	
	public abstract bool IsInsertReady ();

	public abstract void AdsCallback(string ev);
	
	
	public abstract void Init(params string[] key);
	
	/// <summary>
	/// The first call builds the instance and later calls return the same object. default(T) is
	/// non-null only for value types, which store their default. Reference types are created with
	/// new T().
	/// </summary>
	public static T GetInstance()
	{
		if (null == instance)
		{
			//如果不是值类型直接就是false
			//默认没有类型安全的方式检测类型是否为引用类型，T object = null;  是不安全的，值为0不一定为null
			if(default(T) != null){
				instance =default(T);
			}else{
				instance =new T();
			}
		}
		return instance;
	}
}
