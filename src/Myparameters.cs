/*
 * Holds the app's SDK keys, channel tag and version as public static strings. ShowSDKInfo writes
 * them to the Unity log: it first initializes CheckChannelInfo and logs three values from its
 * "IOSInner" entry, then builds one multi-line summary of the static fields and GlobalData's
 * revive count and logs it as a single message.
 */
using UnityEngine;

public class Myparameters {

    public static string Umeng_key = "YOUR_UMENG_APP_KEY";

    public static string TalkingData_key = "YOUR_TALKINGDATA_APP_KEY";   

    public static string GdtAppId = "YOUR_GDT_APP_ID";

    public static string GdtBannerKey = "YOUR_GDT_BANNER_ID";

    public static string GdtInterKey = "YOUR_GDT_INTERSTITIAL_ID";

    public static string Channel_Id = "lenovo";

    public static string Version = "1.0.0";

    public static string Applovin_key = "YOUR_APPLOVIN_SDK_KEY";


    public static string VungleiOSKey = "YOUR_VUNGLE_IOS_APP_ID";

    public static string VungleAndroidKey = "YOUR_VUNGLE_ANDROID_APP_ID";


    public static string WeixinKey = "YOUR_WEIXIN_APP_ID";

    public static string WeixinSecret = "YOUR_WEIXIN_APP_SECRET";


    public static string QqKey = "YOUR_QQ_APP_ID";

    public static string QqSecret = "YOUR_QQ_APP_KEY";


    public static string SinaKey = "YOUR_SINA_APP_KEY";

    public static string SinaSecret = "YOUR_SINA_APP_SECRET";
    /// <summary>
    /// TJSDK.Init calls this before any SDK is set up. CheckChannelInfo.Init has to run before the
    /// GetInfo calls below. Those three lookups sit outside the try, so a failure there reaches the
    /// caller, while errors raised while building the summary are caught and logged.
    /// </summary>
    public static void ShowSDKInfo()
    {
        CheckChannelInfo.Init();
        Debug.Log("UmengKey:" + CheckChannelInfo.GetInfo("IOSInner").UmengKey);
        Debug.Log("ApplovinKey:" + CheckChannelInfo.GetInfo("IOSInner").ApplovinKey);
        Debug.Log("AppStoreID:" + CheckChannelInfo.GetInfo("IOSInner").AppStoreID);
        try
        {
            string SDKInfo = "#################### 以下是SDK信息 ####################\n";
            SDKInfo += string.Format("### {0}: {1}\n", "友盟key", Umeng_key);
            SDKInfo += string.Format("### {0}: {1}\n", "TalkingDatakey", TalkingData_key);
            SDKInfo += string.Format("### {0}: {1}\n", "渠道标记ChannelId", Channel_Id);
            SDKInfo += string.Format("### {0}: {1}\n", "广点通AppId", GdtAppId);
            SDKInfo += string.Format("### {0}: {1}\n", "广点通插屏广告位InterKey", GdtInterKey);
            SDKInfo += string.Format("### {0}: {1}\n", "广点通Banner广告位BannerKey", GdtBannerKey);
            SDKInfo += string.Format("### {0}: {1}\n", "苹果Vungle广告Key", VungleiOSKey);
            SDKInfo += string.Format("### {0}: {1}\n", "安卓Vungle广告Key", VungleAndroidKey);
            SDKInfo += string.Format("### {0}: {1}\n", "微信Key", WeixinKey);
            // The three secret fields are not read in this method; a fixed mask is logged in place
            // of WeixinSecret, QqSecret and SinaSecret.
            SDKInfo += string.Format("### {0}: {1}\n", "微信Secret", "******");
            SDKInfo += string.Format("### {0}: {1}\n", "QQKey", QqKey);
            SDKInfo += string.Format("### {0}: {1}\n", "QQSecret", "******");
            SDKInfo += string.Format("### {0}: {1}\n", "新浪Key", SinaKey);
            SDKInfo += string.Format("### {0}: {1}\n", "新浪Secret", "******");
            SDKInfo += string.Format("### {0}: {1}\n", "分享地址SharePath", "");
            SDKInfo += string.Format("### {0}: {1}\n", "展示广告连续死亡次数", 2);
            // GlobalData.reviveTimes is read when this runs, so the log shows its value at that
            // moment and not any later change.
            SDKInfo += string.Format("### {0}: {1}\n", "免费复活次数", GlobalData.reviveTimes);
            SDKInfo += "#################### 以上是SDK信息 ####################\n";
            Debug.Log(SDKInfo);
        }
        catch (System.Exception ex)
        {
            Debug.Log("######SDK信息显示这里有误：" + ex.Message);
        }
    }
}
