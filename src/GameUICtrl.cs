/*
 * Runs the in-game HUD. It picks the language-specific back sprite and a time or distance sprite,
 * starts the music, and counts deaths in the static dieNum that GamePanelMgr reads. On finishing a
 * run it raises the saved UnLockNum, so the next level opens.
 */
using UnityEngine;

public class GameUICtrl : MonoBehaviour
{
	public tk2dUIItem backBtn;

	public static int dieNum;

	public tk2dSprite backSprite;

	public tk2dSprite timeSprite;

	private void Awake()
	{
		Localization();
	}

	private void Localization()
	{
		backSprite.SetSprite(string.Format("Back_{0}", UISceneMgr.language));
		if (GlobalData.gameMode == GameModel.ADVENTURE)
		{
			timeSprite.SetSprite(string.Format("Time_{0}", UISceneMgr.language));
		}
		else if (GlobalData.gameMode == GameModel.ENDLESS)
		{
			timeSprite.SetSprite(string.Format("Distance_{0}", UISceneMgr.language));
		}
	}

	private void OnEnable()
	{
		backBtn.OnClick += BackBtnClick;
		Singleton<GameEvent>.Instance.HeroDie += HeroDie;
		Singleton<GameEvent>.Instance.FinishRun += FinishRun;
	}

	private void OnDisable()
	{
		backBtn.OnClick -= BackBtnClick;
		Singleton<GameEvent>.Instance.HeroDie -= HeroDie;
		Singleton<GameEvent>.Instance.FinishRun -= FinishRun;
	}

	private void Start()
	{
		GameSoundMgr.Instance.PlayBGSound();
		// Physics.gravity is global, so the -2 applies to every rigidbody, the dropping floors
		// included.
		Physics.gravity = new Vector3(0f, -2f, 0f);
	}

	private void BackBtnClick()
	{
		GameSoundMgr.Instance.PlayBtnSound();
		GameSoundMgr.Instance.StopBGSound();
		MonoSingleton<CameraMove_zh>.Instance.BackToUI();
	}

	private void HeroDie()
	{
		dieNum++;
	}

	private void FinishRun()
	{
		Debug.Log("UISceneMgr.curLevel1:" + GlobalData.curLevel);
		Debug.Log("UISceneMgr.curLevel2:" + PlayerPrefs.GetInt("UnLockNum", 1));
		// UnLockNum defaults to 1. Finishing level 3 while it is 3 saves 4, while replaying level
		// 1 while it is 4 changes nothing.
		if (GlobalData.curLevel >= PlayerPrefs.GetInt("UnLockNum", 1))
		{
			PlayerPrefs.SetInt("UnLockNum", GlobalData.curLevel + 1);
		}
		Debug.Log("UISceneMgr.curLevel3:" + PlayerPrefs.GetInt("UnLockNum", 1));
	}
}
