using UnityEngine;

/// <summary>
/// State shared by both scenes. unLockNum and reviveTimes start from the keys UISceneMgr.SetUnlock
/// and SetReviveTimes save, so what was bought survives a restart.
/// </summary>
public class GlobalData
{
	public static int curLevel;

	public static GameModel gameMode;

	public static int unLockNum = PlayerPrefs.GetInt("UnLockNum", 1);

	public static int reviveTimes = PlayerPrefs.GetInt("ReviveTimes", 1);
}
