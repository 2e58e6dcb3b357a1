// Stand-in for the analytics SDK: logs that analytics started; nothing is sent.
using UnityEngine;

public class DalbetoAnalyze
{
	public static void AnalyzeInit()
	{
		Debug.Log("DalbetoAnalyze: analytics started");
	}
}
