using UnityEngine;

/// <summary>
/// Run time, frozen at FinishRun, and how far right of its start the hero has got.
/// </summary>
public class TimeCtrl : MonoBehaviour
{
	public static TimeCtrl instance;

	public float time;

	private bool isFinish;

	private float startX;

	public float distance
	{
		get { return HeroCtrl.instance.transform.position.x - startX; }
	}

	/// <summary>
	/// Whole percent of the level, which ends at MapLoader.mapEndPos.
	/// </summary>
	public int progress
	{
		get { return (int)(distance * 100f / (MapLoader.instance.mapEndPos - startX)); }
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		Singleton<GameEvent>.Instance.FinishRun += FinishRun;
	}

	private void OnDisable()
	{
		Singleton<GameEvent>.Instance.FinishRun -= FinishRun;
	}

	private void Start()
	{
		startX = HeroCtrl.instance.transform.position.x;
	}

	private void Update()
	{
		if (!isFinish)
		{
			time += Time.deltaTime;
		}
	}

	private void FinishRun()
	{
		isFinish = true;
	}
}
