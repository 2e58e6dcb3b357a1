/*
 * Central hub for game-flow events, shared through Singleton<GameEvent>.Instance. Each lower-case
 * method logs and raises the matching event, and skips the call when no handler is subscribed, so
 * a null delegate is never invoked.
 */
using UnityEngine;

public class GameEvent : Singleton<GameEvent>
{
	public delegate void GameEvents();

	public event GameEvents ReadyRun;

	public event GameEvents StartRun;

	public event GameEvents FinishRun;

	public event GameEvents HeroDie;

	public event GameEvents Revive;

	public event GameEvents OverRun;

	public event GameEvents ArriveEnd;

	public event GameEvents RewardedForAD;

	public void readyRun()
	{
		if (this.ReadyRun != null)
		{
			Debug.Log("ReadyRun!!!");
			this.ReadyRun();
		}
	}

	public void startRun()
	{
		if (this.StartRun != null)
		{
			Debug.Log("StartRun!!!");
			this.StartRun();
		}
	}

	public void heroDie()
	{
		if (this.HeroDie != null)
		{
			Debug.Log("HeroDie!!!");
			this.HeroDie();
		}
		Debug.Log("HeroDie!!!");
	}

	/// <summary>
	/// Handlers run in subscription order. Here revive() makes GamePanelMgr call
	/// HeroCtrl.instance.Revive, and every enabled FloorDrop resets itself.
	/// </summary>
	public void revive()
	{
		if (this.Revive != null)
		{
			Debug.Log("Revive!!!");
			this.Revive();
		}
		Debug.Log("HeroDie!!!");
	}

	public void finishRun()
	{
		if (this.FinishRun != null)
		{
			Debug.Log("FinishRun!!!");
			this.FinishRun();
		}
	}

	public void overRun()
	{
		if (this.OverRun != null)
		{
			Debug.Log("OverRun!!!");
			this.OverRun();
		}
	}

	public void arriveEnd()
	{
		if (this.ArriveEnd != null)
		{
			Debug.Log("ArriveEnd!!!");
			this.ArriveEnd();
		}
	}

	public void rewardedForAD()
	{
		if (this.RewardedForAD != null)
		{
			Debug.Log("RewardedForAD!!!");
			this.RewardedForAD();
		}
	}
}
