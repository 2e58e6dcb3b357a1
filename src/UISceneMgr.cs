/*
 * Controls the title screen. Awake loads the unlock count, shows a hint once per run, picks
 * localized sprites, writes the share icon and sets up TJSDK. Level buttons are enabled up to the
 * unlock count. Choosing a level or endless mode fades a mask in and then loads GameScene. The
 * static SetUnlock and SetReviveTimes, called by ShopMgr, store progress in PlayerPrefs and
 * refresh the level buttons through the static instance.
 */
using UnityEngine;
using System.Collections;

public class UISceneMgr : MonoBehaviour
{
    /// <summary>
    /// ShareBtnClick picks one entry at random, and the pick range follows the array length.
    /// </summary>
    public static string[] shareStr = new string[] {
        "O(∩_∩)O~~不要停下来！八分音符酱！好玩，新奇，玩了根本停不下来，点击链接，快来与我一起玩耍吧！", 
        "谁说小游戏没有大制作，超级上瘾的游戏等你来", 
        "要不是隔壁老王来敲门，这个游戏我估计就可以通关了", 
        "娇喘一下午，换尽所有姿势。。。累死宝宝了，这个游戏。。。", 
    };
    public tk2dUIItem[] levelBtns;
    public tk2dUIItem endlessBtn;
    public tk2dUIItem quitBtn;
    public tk2dUIItem shareBtn;
    public tk2dUIItem rankBtn;
    public tk2dUIItem shopBtn;
    public GameObject Mask;
    public GameObject hintBG;
    public GameObject hintBG_pellador;
    public GameObject hintSprite;
    public GameObject hintTextSprite;
    public Texture2D ico;
    /// <summary>
    /// Static, so the hint appears only once per app run even when this scene is loaded again.
    /// </summary>
    private static bool isShow = false;
    private string sharePath;
    public tk2dSprite nameSprite;
    public tk2dSprite[] levelSprites;
    public tk2dSlicedSprite[] levelLockSprites;
    public tk2dSprite endlessSprite;
    public tk2dSlicedSprite endlessLockSprite;
    public tk2dSprite quitSprite;
    public tk2dSprite headSetSprite;
    public tk2dSprite shareSprite;
    public tk2dSprite rankSprite;
    /// <summary>
    /// Holds the language code set by Localization, which is used to build sprite names such as
    /// "Stage1_CN".
    /// </summary>
    public static string language = string.Empty;
    private string info = string.Empty;

    public static UISceneMgr instance;

    void Awake()
    {
        instance = this;
        // Keeps the screen awake and the game running while in the background.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;
        // The mask starts opaque, and Start fades it out over one second.
        this.Mask.gameObject.SetActive(true);
        // The default of 1 means a fresh install has only the first level open.
        GlobalData.unLockNum = PlayerPrefs.GetInt("UnLockNum", 1);
        this.ShowHint();
        this.Localization();
        this.WriteIcon();
        TJSDK.Instance.Setup();
        this.rankBtn.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        this.quitBtn.OnClick += this.QuitBtnClick;
        this.shareBtn.OnClick += this.ShareBtnClick;
        this.rankBtn.OnClick += this.RankBtnClick;
        this.shopBtn.OnClick += this.ShopBtnClick;
        for (int i = 0; i < this.levelBtns.Length; i++)
        {
            this.levelBtns[i].OnClickUIItem += this.LevelBtnClick;
        }
        this.endlessBtn.OnClick += this.EndlessBtnClick;
    }

    void OnDisable()
    {
        this.quitBtn.OnClick -= this.QuitBtnClick;
        this.shareBtn.OnClick -= this.ShareBtnClick;
        this.rankBtn.OnClick -= this.RankBtnClick;
        this.shopBtn.OnClick -= this.ShopBtnClick;
        for (int i = 0; i < this.levelBtns.Length; i++)
        {
            this.levelBtns[i].OnClickUIItem -= this.LevelBtnClick;
        }
        this.endlessBtn.OnClick -= this.EndlessBtnClick;
    }

    void Start()
    {
        Util.AlphaTo(this.Mask.gameObject, 1, 0, 1, null);
        for (int i = 0; i < this.levelBtns.Length; i++)
        {
            // Button i opens level i+1, so it is enabled when unLockNum > i. For example,
            // unLockNum 2 enables buttons 0 and 1 and locks the rest. levelLockSprites needs as
            // many entries as levelBtns.
            this.levelLockSprites[i].renderer.enabled = GlobalData.unLockNum <= i;
            this.levelBtns[i].enabled = GlobalData.unLockNum > i;
        }
    }

    /// <summary>
    /// The icon is written to a fixed file under persistentDataPath on every launch, and
    /// ShareBtnClick later passes that path. ico must be a readable texture for EncodeToJPG to
    /// work.
    /// </summary>
    private void WriteIcon()
    {
        byte[] buf = this.ico.EncodeToJPG();
        this.sharePath = string.Format("{0}/ShareIcon{1}.jpg", Application.persistentDataPath,"9527");
        System.IO.File.WriteAllBytes(this.sharePath, buf);
    }

    private void Localization()
    {
        UISceneMgr.language = ZHLocalization.GetLanguageAB(Application.systemLanguage);
        this.nameSprite.SetSprite(string.Format("gameName_{0}", UISceneMgr.language));
        // For "CN" the sprite just set is replaced by the "_0" variant.
        if (UISceneMgr.language == "CN")
        {
            this.nameSprite.SetSprite(string.Format("gameName_{0}_0", UISceneMgr.language));
        }
        for (int i = 0; i < this.levelSprites.Length; i++)
        {
            this.levelSprites[i].SetSprite(string.Format("Stage{0}_{1}", i + 1, UISceneMgr.language));
        }
        this.quitSprite.SetSprite(string.Format("Quit_{0}", UISceneMgr.language));
        this.headSetSprite.SetSprite(string.Format("splash_{0}", UISceneMgr.language));
        this.shareSprite.SetSprite(string.Format("share_{0}", UISceneMgr.language));
        this.rankSprite.SetSprite(string.Format("rank_{0}", UISceneMgr.language));
    }

    private void ShowHint()
    {
        // Starts a chain of callbacks. The hint fades in for 0.5 s, waits 2 s, fades out for 0.5
        // s, then the background fades for 0.5 s and is deactivated.
        if (!UISceneMgr.isShow)
        {
            UISceneMgr.isShow = true;
            this.hintBG.SetActive(true);
            Util.AlphaTo(this.hintSprite, 0, 1, 0.5f, this.HideHint);
            Util.AlphaTo(this.hintTextSprite, 0, 1, 0.5f, null);
        }
    }

    private void HideHint()
    {
        // The coroutine is started by name, so renaming WaitForHide breaks this without a compile
        // error.
        StartCoroutine("WaitForHide");
    }

    IEnumerator WaitForHide()
    {
        yield return new WaitForSeconds(2);
        Util.AlphaTo(this.hintSprite, 1, 0, 0.5f, this.HideBG);
        Util.AlphaTo(this.hintTextSprite, 1, 0, 0.5f, null);
    }

    private void HideBG()
    {
        Util.AlphaTo(this.hintBG, 1, 0, 0.5f, this.CloseHint);
    }

    private void CloseHint()
    {
        this.hintBG.SetActive(false);
    }

    /// <summary>
    /// Only raises the stored value. For example, a stored 10 becomes 999 when num is 999, while
    /// num 10 after 999 keeps 999. The global is reloaded from PlayerPrefs in both cases,
    /// defaulting to 1.
    /// </summary>
    public static void SetReviveTimes(int num)
    {
        GlobalData.reviveTimes = PlayerPrefs.GetInt("ReviveTimes", 1);
        if (num > GlobalData.reviveTimes)
        {
            PlayerPrefs.SetInt("ReviveTimes", num);
            GlobalData.reviveTimes = PlayerPrefs.GetInt("ReviveTimes", 1);
        }
    }

    /// <summary>
    /// Uses the same raise-only rule for unlocks. If the title screen exists, it then refreshes
    /// locks and buttons with the same rule as Start.
    /// </summary>
    public static void SetUnlock(int num)
    {
        GlobalData.unLockNum = PlayerPrefs.GetInt("UnLockNum", 1);
        if (num > GlobalData.unLockNum)
        {
            PlayerPrefs.SetInt("UnLockNum", num);
            GlobalData.unLockNum = PlayerPrefs.GetInt("UnLockNum", 1);
        }
        if (UISceneMgr.instance != null)
        {
            for (int i = 0; i < UISceneMgr.instance.levelBtns.Length; i++)
            {
                UISceneMgr.instance.levelLockSprites[i].renderer.enabled = GlobalData.unLockNum <= i;
                UISceneMgr.instance.levelBtns[i].enabled = GlobalData.unLockNum > i;
            }
        }
    }

    /// <summary>
    /// The clicked button's index i sets curLevel to i+1. Disabling the button blocks repeat clicks
    /// while the mask fades before the scene loads.
    /// </summary>
    private void LevelBtnClick(tk2dUIItem btn)
    {
        for (int i = 0; i < this.levelBtns.Length; i++)
        {
            if (btn == this.levelBtns[i])
            {
                GlobalData.gameMode = GameModel.ADVENTURE;
                GlobalData.curLevel = i + 1;
                Util.AlphaTo(this.Mask.gameObject, 0, 1, 1, this.SwitchScene);
                GameSoundMgr.Instance.PlayBtnSound();
                btn.enabled = false;
                break;
            }
        }
    }

    private void EndlessBtnClick()
    {
        GlobalData.gameMode = GameModel.ENDLESS;
        Util.AlphaTo(this.Mask.gameObject, 0, 1, 1, this.SwitchScene);
        GameSoundMgr.Instance.PlayBtnSound();
        // Disabled for the same reason: a second click during the fade would start a second scene
        // load.
        this.endlessBtn.enabled = false;
    }

    private void SwitchScene()
    {
        Application.LoadLevel("GameScene");
    }

    private void QuitBtnClick()
    {
        Debug.Log("Quit Game");
        Application.Quit();
    }

    private void ShareBtnClick()
    {
        Debug.Log("Share Game");
        // Random.Range(int, int) excludes the maximum, so the index stays inside shareStr and
        // every entry can be picked.
        UmengShare.OpenSharePlateform(UISceneMgr.shareStr[UnityEngine.Random.Range(0, UISceneMgr.shareStr.Length)], this.sharePath, "不要停下来！八分音符酱♪", string.Empty, null);
    }

    private void RankBtnClick()
    {
        Debug.Log("Rank Game");
        GameCenterMgr.Instance.ShowLeaderboardUI();
    }

    private void ShopBtnClick()
    {
        Debug.Log("ShopBtnClick");
        // Throws if no ShopMgr has run Awake, because ShopMgr.instance is then null.
        ShopMgr.instance.ShowPanel();
    }
}
