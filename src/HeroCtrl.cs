using UnityEngine;

/// <summary>
/// The hero. Revive puts it back where it stood when the scene started and aligns the camera.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
	public static HeroCtrl instance;

	private Vector3 revivePos;

	private void Awake()
	{
		instance = this;
		revivePos = base.transform.position;
	}

	public void Revive()
	{
		base.transform.position = revivePos;
		MonoSingleton<CameraMove_zh>.Instance.CheckReviveMgr(revivePos);
	}
}
