/*
 * Shows and hides the in-game revive, game-over, finish and hint panels in response to GameEvent.
 * A death waits, may show an interstitial ad, then opens the revive panel with time paused. Every
 * revive and over-panel button goes through BtnsClick, which raises revive or overRun on
 * GameEvent, shares, or hands the scene change to CameraMove_zh. reviveTimes and watchAdsTimes are
 * per-scene counters that decide which revive buttons are usable.
 */
using System.Collections;
using UnityEngine;

public class GamePanelMgr : MonoBehaviour
{
	public delegate void CallBack();

	public Transform revivePanel;

	public Transform overPanel;

	public Transform hintPanel;

	private bool isShowHintPanel;

	public tk2dUIItem reviveConfirmBtn;

	public tk2dUIItem reviveCloseBtn;

	public tk2dUIItem reviveWatchAdBtn;

	public tk2dUIItem overRestartBtn;

	public tk2dUIItem overShareBtn;

	public tk2dUIItem overBackAdBtn;

	public tk2dUIItem hintConfirmBtn;

	public Transform overobj;

	public Transform finishobj;

	public TextMesh reviveTimesText;

	public TextMesh overProgerssText;

	public tk2dSprite endTitleText;

	public TextMesh finishTimeText;

	public TextMesh noAdText;

	private CallBack action;

	private int reviveTimes;

	private int watchAdsTimes;

	public static GamePanelMgr instance;

	/// <summary>
	/// reviveTimes is copied from GlobalData here, so spending revives changes only this scene's
	/// copy.
	/// </summary>
	private void Awake()
	{
		instance = this;
		reviveTimes = GlobalData.reviveTimes;
	}

	private void OnEnable()
	{
		reviveConfirmBtn.OnClickUIItem += BtnsClick;
		reviveCloseBtn.OnClickUIItem += BtnsClick;
		reviveWatchAdBtn.OnClickUIItem += BtnsClick;
		overRestartBtn.OnClickUIItem += BtnsClick;
		overShareBtn.OnClickUIItem += BtnsClick;
		overBackAdBtn.OnClickUIItem += BtnsClick;
		hintConfirmBtn.OnClick += CloseHintPanel;
		Singleton<GameEvent>.Instance.HeroDie += HeroDie;
		Singleton<GameEvent>.Instance.Revive += Revive;
		Singleton<GameEvent>.Instance.FinishRun += FinishRun;
		Singleton<GameEvent>.Instance.OverRun += OverRun;
	}

	private void OnDisable()
	{
		reviveConfirmBtn.OnClickUIItem -= BtnsClick;
		reviveCloseBtn.OnClickUIItem -= BtnsClick;
		reviveWatchAdBtn.OnClickUIItem -= BtnsClick;
		overRestartBtn.OnClickUIItem -= BtnsClick;
		overShareBtn.OnClickUIItem -= BtnsClick;
		overBackAdBtn.OnClickUIItem -= BtnsClick;
		hintConfirmBtn.OnClick -= CloseHintPanel;
		Singleton<GameEvent>.Instance.HeroDie -= HeroDie;
		Singleton<GameEvent>.Instance.Revive -= Revive;
		Singleton<GameEvent>.Instance.FinishRun -= FinishRun;
		Singleton<GameEvent>.Instance.OverRun -= OverRun;
	}

	private void HeroDie()
	{
		StartCoroutine("WaitForShowRevivePanel");
	}

	private void Revive()
	{
		HeroCtrl.instance.Revive();
	}

	private void FinishRun()
	{
		ShowFinishPanel();
	}

	private void OverRun()
	{
		StartCoroutine("WaitForShowOverPanel");
	}

	private IEnumerator WaitForShowOverPanel()
	{
		yield return new WaitForSeconds(0.3f);
		ShowOverPanel();
	}

	private void ArriveEnd()
	{
	}

	/// <summary>
	/// The hint panel opens at most once per instance, because isShowHintPanel is never cleared in
	/// this class.
	/// </summary>
	public void ShowHintPanel()
	{
		if (!isShowHintPanel)
		{
			isShowHintPanel = true;
			hintPanel.gameObject.SetActive(true);
		}
	}

	private void CloseHintPanel()
	{
		hintPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// The 0.8 s wait runs while timeScale is still 1, and by then GameUICtrl's HeroDie handler, if
	/// subscribed, has counted this death. On even counts (2nd, 4th death) an interstitial shows
	/// first, and the panel opens when either registered callback comes back; odd counts open the
	/// panel directly. dieNum is static, so the count carries across scene reloads.
	/// </summary>
	private IEnumerator WaitForShowRevivePanel()
	{
		yield return new WaitForSeconds(0.8f);
		if (GameUICtrl.dieNum % 2 == 0)
		{
			CallBackInfo cbi = new CallBackInfo();
			cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), delegate
			{
				Debug.Log("插屏请求失败 ShowRevivePanel");
				ShowRevivePanel();
			});
			cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), delegate
			{
				ShowRevivePanel();
			});
			TJSDK.ShowInsert(cbi);
		}
		else
		{
			ShowRevivePanel();
		}
	}

	/// <summary>
	/// With revives left, only the confirm button shows; with none left, only the watch-ad button
	/// shows, and after 5 watched ads it gets the btn3 sprite and is disabled. Example: reviveTimes
	/// 0 and watchAdsTimes 5 leave one visible, disabled ad button.
	/// </summary>
	private void ShowRevivePanel()
	{
		Time.timeScale = 0f;
		revivePanel.gameObject.SetActive(true);
		reviveTimesText.text = reviveTimes.ToString();
		reviveConfirmBtn.gameObject.SetActive(reviveTimes > 0);
		reviveWatchAdBtn.gameObject.SetActive(reviveTimes <= 0);
		if (reviveTimes <= 0)
		{
			reviveConfirmBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn3");
			reviveConfirmBtn.enabled = false;
		}
		else
		{
			reviveConfirmBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn2");
			reviveConfirmBtn.enabled = true;
		}
		if (watchAdsTimes >= 5)
		{
			reviveWatchAdBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn3");
			reviveWatchAdBtn.enabled = false;
		}
		else
		{
			reviveWatchAdBtn.GetComponent<tk2dSlicedSprite>().SetSprite("btn2");
			reviveWatchAdBtn.enabled = true;
		}
	}

	private void CloseRevivePanel()
	{
		Time.timeScale = 1f;
		revivePanel.gameObject.SetActive(false);
	}

	private void ShowOverPanel()
	{
		if (GlobalData.gameMode == GameModel.ADVENTURE)
		{
			endTitleText.SetSprite("levelText_" + GlobalData.curLevel);
		}
		else if (GlobalData.gameMode == GameModel.ENDLESS)
		{
			endTitleText.SetSprite("levelText_0");
		}
		overPanel.gameObject.SetActive(true);
		overobj.gameObject.SetActive(true);
		finishobj.gameObject.SetActive(false);
		// Adventure mode shows percent progress; endless mode shows the distance to two decimals,
		// so 12.345 becomes 12.35.
		if (GlobalData.gameMode == GameModel.ADVENTURE)
		{
			overProgerssText.text = TimeCtrl.instance.progress + "%";
		}
		else if (GlobalData.gameMode == GameModel.ENDLESS)
		{
			overProgerssText.text = TimeCtrl.instance.distance.ToString("0.00");
		}
		ShowShareBtn();
	}

	private void ShowShareBtn()
	{
	}

	private void ShowFinishPanel()
	{
		if (GlobalData.gameMode == GameModel.ADVENTURE)
		{
			endTitleText.SetSprite("levelText_" + GlobalData.curLevel);
		}
		else if (GlobalData.gameMode == GameModel.ENDLESS)
		{
			endTitleText.SetSprite("levelText_0");
		}
		overPanel.gameObject.SetActive(true);
		overobj.gameObject.SetActive(false);
		finishobj.gameObject.SetActive(true);
		finishTimeText.text = TimeCtrl.instance.time.ToString("0.00");
		// The finish time is also sent to GameCenterMgr as the rank for GlobalData.curLevel.
		MonoSingleton<GameCenterMgr>.Instance.UploadLevelRanks(GlobalData.curLevel, TimeCtrl.instance.time);
		ShowShareBtn();
	}

	private void CloseOverPanel()
	{
		Time.timeScale = 1f;
		overPanel.gameObject.SetActive(false);
	}

	private void BtnsClick(tk2dUIItem btn)
	{
		// Counts of 900 or more are never decremented, so such a value acts as unlimited revives,
		// while 3 becomes 2. The revive event then reaches Revive, which calls HeroCtrl, and
		// closing the panel resumes time.
		if (btn == reviveConfirmBtn)
		{
			if (reviveTimes < 900)
			{
				reviveTimes--;
			}
			Singleton<GameEvent>.Instance.revive();
			CloseRevivePanel();
		}
		else if (btn == reviveCloseBtn)
		{
			// Giving up resumes time, then overRun opens the over panel after a 0.3 s wait.
			CloseRevivePanel();
			Singleton<GameEvent>.Instance.overRun();
		}
		else if (btn == reviveWatchAdBtn)
		{
			Debug.Log("reviveWatchAdBtn BtnClick");
			// Only the close callback counts a watched ad and revives. On failure the no-ad text
			// is shown and faded back; any running tween on it is killed first, so repeated taps
			// restart the fade.
			CallBackInfo cbi = new CallBackInfo();
			cbi.Add(TJLestoreAD.AdType.关闭插屏.ToString(), delegate
			{
				watchAdsTimes++;
				WatchADOver();
			});
			cbi.Add(TJLestoreAD.AdType.插屏请求失败.ToString(), delegate
			{
				Debug.Log("插屏请求失败");
				Debug.Log("ssd");
				noAdText.color = Color.black;
				Util.DoTweenKill(noAdText.gameObject);
				Util.AlphaTo(noAdText.gameObject, 1f, 1f, 1f, HideNoAdText);
			});
			TJSDK.ShowInsert(cbi);
		}
		else if (btn == overRestartBtn)
		{
			// Time must run again before BackToReStart, because its coroutine waits with
			// WaitForSeconds, which does not advance while timeScale is 0.
			Time.timeScale = 1f;
			MonoSingleton<CameraMove_zh>.Instance.BackToReStart();
			CloseOverPanel();
		}
		else if (btn == overShareBtn)
		{
			// Captures the current camera view and shares it with a randomly picked line from
			// UISceneMgr.shareStr.
			string path = CaptureTool.ShareTexture(MonoSingleton<CameraMove_zh>.Instance.mainCamera);
			UmengShare.OpenSharePlateform(UISceneMgr.shareStr[Random.Range(0, UISceneMgr.shareStr.Length)], path, "不要停下来！八分音符酱♪");
			Debug.Log("path:" + path);
		}
		else if (btn == overBackAdBtn)
		{
			MonoSingleton<CameraMove_zh>.Instance.BackToUI();
			CloseOverPanel();
		}
	}

	private void HideNoAdText()
	{
		Util.AlphaTo(noAdText.gameObject, 1f, 0f, 1f, null);
	}

	private void WatchADOver()
	{
		Debug.Log("WatchADOver!!!");
		Singleton<GameEvent>.Instance.revive();
		CloseRevivePanel();
	}
}
