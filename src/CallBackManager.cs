using System.Collections.Generic;

/// <summary>
/// Keeps CallBackInfos under handles that Java echoes back in its ad events.
/// </summary>
public class CallBackManager
{
	private static int lastHandle;

	private static Dictionary<string, CallBackInfo> infos = new Dictionary<string, CallBackInfo>();

	public static string Set(CallBackInfo info)
	{
		lastHandle++;
		string handle = lastHandle.ToString();
		infos[handle] = info;
		return handle;
	}

	public static CallBackInfo Get(string handle, bool remove = false)
	{
		CallBackInfo info;
		infos.TryGetValue(handle, out info);
		if (remove)
		{
			infos.Remove(handle);
		}
		return info;
	}
}
