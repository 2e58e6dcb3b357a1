/*
 * Runs a shop panel of four one-time items, which grant level 2, level 3, 10 revives and 999
 * revives. Clicking an item whose goal is not yet reached starts a TJSDK payment and opens a
 * result panel in a pending state. The outcome later arrives through the static PayCallBack, which
 * grants the item, stores a purchase flag in PlayerPrefs and updates that item's display. The
 * static buyIndex carries the pending item between PayCall and the callback. The static instance
 * lets the callback reach the panel.
 */
using UnityEngine;
using System.Collections;

public class ShopMgr : MonoBehaviour
{
    /// <summary>
    /// shopNames, shopNum and shopItems are parallel arrays indexed 0 to 3. shopNum is sent to
    /// TJSDK.ShopPay as a string, so index 2 sends "3".
    /// </summary>
    private string[] shopNames = new string[]{"解锁第二关","解锁第三关","10次复活","无限复活"};
    private int[] shopNum = new int[]{1,2,3,6};
    /// <summary>
    /// Index of the item whose payment is pending; -1 means none. It is static so the static
    /// callbacks can read it.
    /// </summary>
    private static int buyIndex = -1;
    public Transform shopPanel;
    public tk2dUIItem backBtn;
    public tk2dUIItem[] shopItems;
    public tk2dSprite buyResultSprite;
    public Transform buyResultPanel;
    public tk2dUIItem buyResultConfirmBtn;
    public static ShopMgr instance;
    public GameObject mask;
    /// <summary>
    /// These arrays are fixed at four entries, so shopItems needs at least four elements or InitBtn
    /// throws.
    /// </summary>
    private bool[] hasBuys = new bool[4];
    private tk2dSprite[] unitSprites = new tk2dSprite[4];
    private TextMesh[] priceTexts = new TextMesh[4];

    void Awake()
    {
        // instance is set before anything else so PayCallBack can find this panel. Click handlers
        // are attached in OnEnable and removed in OnDisable, so re-enabling never adds duplicates.
        instance = this;
        InitBtn(); 
    }

    void OnEnable()
    {
        for(int i=0;i<this.shopItems.Length;i++)
        {
            this.shopItems[i].OnClickUIItem += this.ShopItemsBtnClick;
        }
        this.backBtn.OnClick += this.ClosePanel;
        this.buyResultConfirmBtn.OnClick += this.CloseBuyResultPanel;
    }

    void OnDisable()
    {
        for (int i = 0; i < this.shopItems.Length; i++)
        {
            this.shopItems[i].OnClickUIItem -= this.ShopItemsBtnClick;
        }
        this.backBtn.OnClick -= this.ClosePanel;
        this.buyResultConfirmBtn.OnClick -= this.CloseBuyResultPanel;
    }

    private void InitBtn()
    {
        for (int i = 0; i < this.hasBuys.Length; i++)
        {
            // A purchase is stored as "hasBuy0" to "hasBuy3" with value 1. A missing key defaults
            // to 0, which means not bought.
            this.hasBuys[i] = PlayerPrefs.GetInt("hasBuy" + i, 0) == 1;
            this.unitSprites[i] = this.shopItems[i].transform.FindChild("Unit").GetComponent<tk2dSprite>();
            this.priceTexts[i] = this.shopItems[i].transform.FindChild("NumText").GetComponent<TextMesh>();
        }
        // Items whose effect is already in place get marked. For example, unLockNum 3 marks both
        // level items, while reviveTimes 10 marks only the third item.
        if (GlobalData.unLockNum >= 2)
        {
            Debug.Log("level 2 has unlocked!");
            CheckBuy(0);
        }
        if (GlobalData.unLockNum >= 3)
        {
            Debug.Log("level 2 has unlocked!");
            CheckBuy(1);
        }
        if (GlobalData.reviveTimes >= 10)
        {
            Debug.Log("reviveTimes has been reach 10!");
            CheckBuy(2);
        }
        if (GlobalData.reviveTimes >= 999)
        {
            Debug.Log("reviveTimes has been reach 999!");
            CheckBuy(3);
        }
    }

    /// <summary>
    /// "HasBuy" is shown only when the stored flag is set. A goal reached any other way shows
    /// "NotNeedBuy". In both cases the icon is centred and the price text cleared.
    /// </summary>
    private void CheckBuy(int index)
    {
        if (this.hasBuys[index])
        {
            this.unitSprites[index].SetSprite("HasBuy");
        }
        else
        {
            this.unitSprites[index].SetSprite("NotNeedBuy");
        }
        Util.SetLocalX(this.unitSprites[index].transform, 0);
        this.priceTexts[index].text = string.Empty;
    }

    private void ShopItemsBtnClick(tk2dUIItem btn)
    {
        // Uses the same thresholds as InitBtn, so an item whose goal is already met starts no
        // payment.
        if (btn == this.shopItems[0])
        {
            if (GlobalData.unLockNum >= 2)
            {
                Debug.Log("level 2 has unlocked!");
            }
            else
            {
                this.PayCall(0,this.shopNum[0],this.shopNames[0]);
            }
        }
        else if (btn == this.shopItems[1])
        {
            if (GlobalData.unLockNum >= 3)
            {
                Debug.Log("level 3 has unlocked!");
            }
            else
            {
                this.PayCall(1, this.shopNum[1], this.shopNames[1]);
            }
        }
        else if (btn == this.shopItems[2])
        {
            if (GlobalData.reviveTimes >= 10)
            {
                Debug.Log("reviveTimes has been reach 10!");
            }
            else
            {
                this.PayCall(2, this.shopNum[2], this.shopNames[2]);
            }
        }
        else if (btn == this.shopItems[3])
        {
            if (GlobalData.reviveTimes >= 999)
            {
                Debug.Log("reviveTimes has been reach 999!");
            }
            else
            {
                this.PayCall(3, this.shopNum[3], this.shopNames[3]);
            }
        }
    }

    /// <summary>
    /// buyIndex must be set before ShopPay, because the later PayCallBack reads it to decide what
    /// to grant. BuyPay then shows the pending panel with its confirm button disabled.
    /// </summary>
    public void PayCall(int index,int num,string info)
    {
        buyIndex = index;
        TJSDK.ShopPay(num.ToString(),info);
		BuyPay();
    }

    IEnumerator WaitFor()
    {
        // Random.Range with ints excludes the upper bound. The delay is therefore 2 to 7 whole
        // seconds, and the reported result is 0 or 1.
        yield return new WaitForSeconds(UnityEngine.Random.Range(2, 8));
        ShopMgr.PayCallBack(UnityEngine.Random.Range(0, 2));
    }
    /// <summary>
    /// 0,成功，1，失败
    /// </summary>
    public static void PayCallBack(int result)
    {
        // Any other result is ignored, which leaves the pending panel open with its button
        // disabled.
        if (result == 0)
        {
            ShopMgr.BuySuccess();
        }
        else if (result == 1)
        {
            ShopMgr.BuyFail();
        }
    }

    public void ShowPanel()
    {
        this.shopPanel.gameObject.SetActive(true);
    }

    private void ClosePanel()
    {
        this.shopPanel.gameObject.SetActive(false);
    }

    private static void BuyPay()
    {
        if (ShopMgr.instance != null)
        {
            ShopMgr.instance.mask.SetActive(true);
            ShopMgr.instance.buyResultPanel.gameObject.SetActive(true);
            ShopMgr.instance.buyResultSprite.SetSprite("BuyPay");
            ShopMgr.instance.buyResultConfirmBtn.enabled = false;
            ShopMgr.instance.buyResultConfirmBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn3");
        }
    }

    private static void BuySuccess()
    {
        // Index 0 grants level 2, 1 grants level 3, 2 grants 10 revives and 3 grants 999 revives.
        // UISceneMgr only ever raises the stored values. The flag is saved even when no shop panel
        // exists.
        if (buyIndex == 0)
        {
            UISceneMgr.SetUnlock(2);
        }
        else if (buyIndex == 1)
        {
            UISceneMgr.SetUnlock(3);
        }
        else if (buyIndex == 2)
        {
            UISceneMgr.SetReviveTimes(10);
        }
        else if (buyIndex == 3)
        {
            UISceneMgr.SetReviveTimes(999);
        }
        PlayerPrefs.SetInt("hasBuy" + buyIndex, 1);
        if (ShopMgr.instance != null)
        {
            ShopMgr.instance.mask.SetActive(false);
            ShopMgr.instance.buyResultSprite.SetSprite("BuySuccess");
            ShopMgr.instance.buyResultConfirmBtn.enabled = true;
            ShopMgr.instance.buyResultConfirmBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn2");
            ShopMgr.instance.unitSprites[buyIndex].SetSprite("HasBuy");
            Util.SetLocalX(ShopMgr.instance.unitSprites[buyIndex].transform, 0);
            ShopMgr.instance.priceTexts[buyIndex].text = string.Empty;
        }
        buyIndex = -1;
    }

    /// <summary>
    /// A failure grants and stores nothing. It clears the pending item and re-enables the confirm
    /// button so the player can close the panel.
    /// </summary>
    private static void BuyFail()
    {
        if (ShopMgr.instance != null)
        {
            buyIndex = -1;
            ShopMgr.instance.mask.SetActive(false);
            ShopMgr.instance.buyResultSprite.SetSprite("BuyFail");
            ShopMgr.instance.buyResultConfirmBtn.enabled = true;
            ShopMgr.instance.buyResultConfirmBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn2");
        }
    }

    private void CloseBuyResultPanel()
    {
        this.buyResultPanel.gameObject.SetActive(false);
    }
}
