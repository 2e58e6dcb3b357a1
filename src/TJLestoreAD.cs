/*
 * Wraps a Java ad object for banners, interstitials and videos. Start creates and initializes it
 * and sets the banner position, and the static methods then forward calls to it. Each CallBackInfo
 * is registered with CallBackManager, and the value Set returns is passed to Java. Results come
 * back as '|'-separated strings to TJLestoreAD_OnADCallBack, which looks up the registered
 * callbacks and runs the entry named after an AdType member.
 */
using UnityEngine;

public class TJLestoreAD : MonoBehaviour {

    public enum BannerPos
    {
        TOP = 48,		// 上
        BOTTOM = 80,     // 下
        CENTER = 17,     // 中
    }

    /// <summary>
    /// Members are used only through ToString(), which yields the member name, as keys into
    /// CallBackInfo. Renaming one changes the key and breaks the match with the entries TJSDK adds.
    /// </summary>
    public enum AdType
    {
        展示插屏,
        插屏请求失败,
        关闭插屏,

        展示视频,
        视频请求成功,
        视频请求失败,
        关闭视频,

        All,
    }

    /// <summary>
    /// Static so TJSDK can call the ad methods without a component reference. It stays null until
    /// Start runs, and each new instance's Start overwrites it.
    /// </summary>
    private static AndroidJavaObject _TJLestoreAD = null;

    // Use this for initialization
    void Start () {
        _TJLestoreAD = new AndroidJavaObject("com.tj.sdk.TJLestoreAD");

        _TJLestoreAD.Call("Init", "YOUR_LESTORE_AD_ID_1", "YOUR_LESTORE_AD_ID_2", "YOUR_LESTORE_AD_ID_3");

        // TOP | CENTER is 48 | 17 = 49, which is not a declared member; the raw 49 is what the
        // Java side receives.
        UpdateBannerPos(BannerPos.TOP | BannerPos.CENTER);
    }

    public static void UpdateBannerPos(BannerPos pos)
    {
        _TJLestoreAD.Call("UpdateBannerPos", (int)pos);
    }

    public static void ShowBanner(bool show)
    {
        _TJLestoreAD.Call("ShowBanner", show);
    }

	//游戏插屏
    public static void ShowInterstitial(CallBackInfo cbi)
    {
        _TJLestoreAD.Call("ShowInterstitial", CallBackManager.Set(cbi));
    }

	//游戏视频
    public static void ShowVideo(CallBackInfo cbi)
    {
        _TJLestoreAD.Call("ShowVideo", CallBackManager.Set(cbi)); 
    }

    public void TJLestoreAD_OnADCallBack(string param)
    {
        // The expected layout is kind|event|key, with a fourth reason field on video request
        // failures, e.g. "Video|RequestFailed|k|r". Interstitial and Video messages with fewer
        // fields throw on info[2]. Banner events, and unknown kinds or events, are ignored.
        string[] info = param.Split('|');
        switch (info[0])
        {
            case "Banner":
                switch (info[1])
                {
                    case "ShowSuccess":

                        break;
                    case "RequestSuccess":

                        break;
                    case "RequestFailed":

                        break;
                }
                break;
            case "Interstitial":
                switch (info[1])
                {
                    case "ShowSuccess":
                        CallBackManager.Get(info[2]).Run(AdType.展示插屏.ToString());
                        break;
                    case "RequestFailed":
                        // true is passed only for the events that end an ad, request failure and
                        // close, and not for show or request success.
                        CallBackManager.Get(info[2], true).Run(AdType.插屏请求失败.ToString());
                        break;
                    case "OnClose":
                        CallBackManager.Get(info[2], true).Run(AdType.关闭插屏.ToString());
                        break;
                }
                break;
            case "Video":
                switch (info[1])
                {
                    case "ShowSuccess":
                        CallBackManager.Get(info[2]).Run(AdType.展示视频.ToString());
                        break;
                    case "RequestSuccess":
                        CallBackManager.Get(info[2]).Run(AdType.视频请求成功.ToString());
                        break;
                    case "RequestFailed":
                        Debug.Log("Video RequestFailed = " + info[3]);
                        CallBackManager.Get(info[2], true).Run(AdType.视频请求失败.ToString());
                        break;
                    case "OnClose":
                        CallBackManager.Get(info[2], true).Run(AdType.关闭视频.ToString());
                        break;
                }
                break;
        }
    }
}
