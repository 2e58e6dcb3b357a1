using UnityEngine;

/// <summary>
/// Level leaderboards through Social.
/// </summary>
public class GameCenterMgr : MonoSingleton<GameCenterMgr>
{
	public void UploadLevelRanks(int level, float time)
	{
		// Time boards count hundredths of a second.
		Social.ReportScore((long)(time * 100f), "level" + level, delegate(bool success)
		{
			Debug.Log("UploadLevelRanks level" + level + ": " + success);
		});
	}

	public void ShowLeaderboardUI()
	{
		Social.ShowLeaderboardUI();
	}
}
