/*
 * Routes the game's ad, sharing, analytics and payment requests to the SDK wrappers. Start
 * initializes the services and attaches TJLestoreAD. A coin flip decides whether banners and
 * interstitials go to the GdtAds wrapper or to TJLestoreAD, and interstitials fall back to the
 * other network when the first cannot show. The public string handlers pass results on to GdtAds,
 * AdFinishAct and ShopMgr.
 */
using UnityEngine;
using System.Collections;
using System;



/// <summary>
/// Start sets up TJSDK, runs Init, and then adds TJLestoreAD. That component's Start runs later, so
/// TJLestoreAD calls are only valid after it.
/// </summary>
public class TJSDK : MonoSingleton<TJSDK> {
     
	public Texture2D ShareImage;

    private static Action AdFinishAct = null;

    /// <summary>
    /// Hides the banner that is currently shown. ShowBanner(true) sets it for the network it
    /// picked, and it is cleared once run; null means no banner is recorded as showing.
    /// </summary>
    private static Action CloseCurrentBanner;

    private static bool  isOppoAdsEnable= false;

    // Use this for initialization
    void Start () {
        MonoSingleton<TJSDK>.Instance.Setup();
        Init();

        gameObject.AddComponent<TJLestoreAD>();
    }

    public void OnGDTADCallBack(string adStr)
    {
        Debug.Log("OnGDTADCallBack:" + adStr+","+ AdFinishAct);
        BaseAds<GdtAds>.GetInstance().AdsCallback(adStr);
    }

    public void OnADCallBack(string adStr)
    {
        Debug.Log("OnADCallBack:" + adStr + ","+ AdFinishAct);

        // Only these two exact messages run AdFinishAct; any other message is only logged.
        // AdFinishAct is not cleared after it runs.
        if (adStr == "Insert|Close" || adStr == "Insert|onADClose")
        {
            if (AdFinishAct != null)
                AdFinishAct();
        }
    }

    public static void ShowBanner(bool show)
    {
        Debug.Log("TJSDK ShowBanner = " + show);

        if (show == true)
        {
            // Closing first runs and clears the earlier closure before a new network is chosen, so
            // switching networks does not leave the old banner up.
            ShowBanner(false);

            // Random.Range with int arguments excludes the upper bound. It yields 0 or 1, so each
            // network gets the banner about half the time.
            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                BaseAds<GdtAds>.GetInstance().PlayBanner(true);
                CloseCurrentBanner = () => {
                    BaseAds<GdtAds>.GetInstance().PlayBanner(false);
                };
            }
            else
            {
                TJLestoreAD.ShowBanner(true);
                CloseCurrentBanner = () => {
                    TJLestoreAD.ShowBanner(false);
                };
            }

        }
        else
        {
            if (CloseCurrentBanner != null)
            {
                CloseCurrentBanner();
                CloseCurrentBanner = null;
            }
        }
    }

    public static void ShowIncentVideo(Action ac = null)
    {
        
    }
	
	public static void ShowInsert(Action act=null)
	{
        Debug.Log("TJSDK ShowInsert");

        // On 1, GdtAds is used if it is ready, else TJLestoreAD, whose failure only logs because
        // GdtAds was just found not ready. On 0, TJLestoreAD goes first and falls back to GdtAds
        // when that is ready. act is null-checked inside the lambdas but passed to GdtAds as
        // given.
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            if (IsInsertReady() == true)
            {
                BaseAds<GdtAds>.GetInstance().ShowInterVideo(act);
            }
            else
            {
                CallBackInfo cbi = new CallBackInfo();

                cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), () => { if (act != null) act(); });
                cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), () => { Debug.Log("当前没广告"); });

                TJLestoreAD.ShowInterstitial(cbi);
            }
        }
        else
        {
            CallBackInfo cbi = new CallBackInfo();

            cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), () => { if (act != null) act(); });
            cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), () =>
            {
                if (IsInsertReady() == true)
                {
                    BaseAds<GdtAds>.GetInstance().ShowInterVideo(act);
                }
                else
                {
                    Debug.Log("当前没广告");
                }
            });

            TJLestoreAD.ShowInterstitial(cbi);
        }
    }

    public static void ShowInsert(CallBackInfo gameCB)
    {
        // Same routing as the Action overload, except that the close action comes from gameCB's
        // 关闭插屏 entry. When neither network can show, gameCB's 插屏请求失败 entry runs. gameCB is
        // dereferenced here, so it must not be null.
        Action act = gameCB.Get(TJLestoreAD.AdType.关闭插屏.ToString());

        Debug.Log("TJSDK ShowInsert");

        if (UnityEngine.Random.Range(0, 2) > 0)
        {

            Debug.Log("GDT 1 IsInsertReady = " + IsInsertReady());

            if (IsInsertReady() == true)
            {
                BaseAds<GdtAds>.GetInstance().ShowInterVideo(act);
            }
            else
            {
                CallBackInfo cbi = new CallBackInfo();

                cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), () => { if (act != null) act(); });
                cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), () => { Debug.Log("当前没广告"); gameCB.Run(TJLestoreAD.AdType.插屏请求失败.ToString()); });

                TJLestoreAD.ShowInterstitial(cbi);
            }
        }
        else
        {
            CallBackInfo cbi = new CallBackInfo();

            cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), () => { if (act != null) act(); });
            cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), () =>
            {
                Debug.Log("GDT 2 IsInsertReady = " + IsInsertReady());

                if (IsInsertReady() == true)
                {
                    BaseAds<GdtAds>.GetInstance().ShowInterVideo(act);
                }
                else
                {
                    Debug.Log("当前没广告");
                    gameCB.Run(TJLestoreAD.AdType.插屏请求失败.ToString());
                }
            });

            TJLestoreAD.ShowInterstitial(cbi);
        }
	}
	

    public static bool IsIncentReady()
    {
        return false;
    }
	
	public static bool IsInsertReady()
	{
		return  BaseAds<GdtAds>.GetInstance().IsInsertReady();
	}

    /// <summary>
    /// Prints the SDK summary, then initializes analytics, the share module with the three key and
    /// secret pairs, and GdtAds with the app, interstitial and banner ids from Myparameters.
    /// </summary>
    public static void Init()
    {
        Myparameters.ShowSDKInfo();
        Debug.Log("TJSDK 初始化开始");
        DalbetoAnalyze.AnalyzeInit();
        Debug.Log("TJSDK 统计初始化完成");

        UmengShare.InitUmengKey(Myparameters.QqKey, Myparameters.QqSecret, Myparameters.WeixinKey, Myparameters.WeixinSecret, Myparameters.SinaKey, Myparameters.SinaSecret);
        Debug.Log("TJSDK  UmengShare Init complete  ");

        BaseAds<GdtAds>.GetInstance().Init(Myparameters.GdtAppId, Myparameters.GdtInterKey, Myparameters.GdtBannerKey);
        Debug.Log("TJSDK  GdtAds Init complete");
    }
    private  void initOPPOADs()
    {
        StartCoroutine(InitOPPOADs());
    }

    private System.Collections.IEnumerator InitOPPOADs()
    {
        yield return new WaitForSeconds(1f);
    }

    public static void ShopPay(string moneyAmount, string productName)
    {
        // The payment SDK answers through OnPayResult on this object.
        new AndroidJavaClass("com.tj.sdk.TJPay").CallStatic("Pay", moneyAmount, productName);
    }

    public void OnPayResult(string result)
    {
        // Only "0" and "1" reach ShopMgr.PayCallBack, each with the matching code. Any other
        // result string is ignored and the shop is not told.
        if ("0" == result)
        {
            ShopMgr.PayCallBack(0);
            Debug.Log("TJSDK  支付成功");
        }
        else if ("1" == result)
        {
            Debug.Log("TJSDK  支付失败");
            ShopMgr.PayCallBack(1);
        }
    }

    public static void OnExitGame()
    {
    }
}
