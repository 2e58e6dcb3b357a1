using System;
using System.Collections.Generic;

/// <summary>
/// Actions by key; the keys are TJLestoreAD.AdType names.
/// </summary>
public class CallBackInfo
{
	private Dictionary<string, Action> actions = new Dictionary<string, Action>();

	public void Add(string key, Action action)
	{
		actions[key] = action;
	}

	public Action Get(string key)
	{
		Action action;
		actions.TryGetValue(key, out action);
		return action;
	}

	public void Run(string key)
	{
		Action action = Get(key);
		if (action != null)
		{
			action();
		}
	}
}
