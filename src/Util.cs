using UnityEngine;

public class Util
{
	/// <summary>
	/// Fades the object's sprite or text alpha from one value to another, then calls done. A new
	/// fade on the same object replaces the running one.
	/// </summary>
	public static void AlphaTo(GameObject obj, float from, float to, float time, ObjAlphaTo.AlphaCompleteEvent done)
	{
		ObjAlphaTo fade = obj.GetComponent<ObjAlphaTo>();
		if (fade == null)
		{
			fade = obj.AddComponent<ObjAlphaTo>();
		}
		fade.Play(from, to, time, done);
	}

	public static void DoTweenKill(GameObject obj)
	{
		ObjAlphaTo fade = obj.GetComponent<ObjAlphaTo>();
		if (fade != null)
		{
			fade.enabled = false;
		}
	}

	public static void SetX(Transform trans, float x)
	{
		Vector3 pos = trans.position;
		pos.x = x;
		trans.position = pos;
	}

	public static void SetLocalX(Transform trans, float x)
	{
		Vector3 pos = trans.localPosition;
		pos.x = x;
		trans.localPosition = pos;
	}
}
