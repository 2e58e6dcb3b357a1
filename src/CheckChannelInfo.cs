using System.Collections.Generic;

/// <summary>
/// Keys per sales channel.
/// </summary>
public class CheckChannelInfo
{
	public string UmengKey;

	public string ApplovinKey;

	public string AppStoreID;

	private static Dictionary<string, CheckChannelInfo> infos;

	public static void Init()
	{
		infos = new Dictionary<string, CheckChannelInfo>();
		infos["IOSInner"] = new CheckChannelInfo
		{
			UmengKey = "YOUR_UMENG_IOS_APP_KEY",
			ApplovinKey = "YOUR_APPLOVIN_SDK_KEY",
			AppStoreID = "YOUR_APP_STORE_ID"
		};
	}

	public static CheckChannelInfo GetInfo(string channel)
	{
		return infos[channel];
	}
}
