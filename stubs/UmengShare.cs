// Stand-in for the Umeng share SDK: logs what would be shared; no share sheet is opened.
using System;
using UnityEngine;

public class UmengShare
{
	public static void InitUmengKey(string qqKey, string qqSecret, string weixinKey, string weixinSecret, string sinaKey, string sinaSecret)
	{
		Debug.Log("UmengShare keys: QQ " + qqKey + ", Weixin " + weixinKey + ", Sina " + sinaKey);
	}

	public static void OpenSharePlateform(string text, string imagePath, string title, string url = "", Action<int> callback = null)
	{
		Debug.Log("UmengShare share: " + title + " | " + text + " | " + imagePath + " | " + url);
	}
}
