/*
 * Moves the game camera with the character and handles the fade-out that ends a game scene. Update
 * only pushes the camera right, to the character's x, and in endless mode asks MapLoader for more
 * map when the camera nears the map end. Trigger tags reaching OnTriggerEnter set the zoom,
 * center, finish and arrival state, and IsEnd reports arrival. Other classes reach the single
 * instance through MonoSingleton<CameraMove_zh>.Instance to call BackToUI or BackToReStart, which
 * hide the banner, stop the music and fade Mask before loading a scene.
 */
using System.Collections;
using UnityEngine;

public static class ChannelID
{
	public static readonly string channel = "lenovo";
}

public class CameraMove_zh : MonoSingleton<CameraMove_zh>
{
	public tk2dCamera mainCamera;

	private bool IsFar;

	private bool IsReadyState;

	public bool IsStart;

	private bool IsFinish;

	private bool IsArrive;

	public Vector3 UpDownloadOffset = new Vector3(0f, 1.5f, 0f);

	public Vector3 CameraOffset = new Vector3(3.5f, 0f, -10f);

	public Vector3 CenterOffset = Vector3.zero;

	private Vector3 cameraVelocity = Vector3.zero;

	private float CameraSpeed_X = 0.1f;

	private float CameraSpeed_Y = 0.5f;

	private float CameraSpeed_ArriveEnd = 0.5f;

	private float FarZoomFactor = 0.75f;

	private float CloseZoomFactor = 0.9f;

	private float FinishZoomFactor = 1.4f;

	private float FarZoomFactorSpeed = 0.04f;

	private float CloseZoomFactorSpeed = 0.02f;

	public Transform character;

	private Vector3 cameraDelta = Vector3.zero;

	private Vector3 CameraTargetPos = Vector3.zero;

	private Vector3 CameraStopPos;

	private float shakeDecay;

	private float shakeIntensity;

	private Vector3 startShakePosition;

	private bool isShaking;

	public int GetStarsNumForKill = 10;

	private Vector3 LastCameraPos;

	private Vector3 CameraTargetPosX;

	private Vector3 CameraTargetPosXY;

	public GameObject Mask;

	private void Awake()
	{
		base.Awake();
		CameraTargetPosXY.z = -10f;
	}

	private void Start()
	{
		IsReadyState = false;
		IsStart = true;
		IsArrive = false;
		Util.AlphaTo(Mask.gameObject, 1f, 0f, 1f, null);
		TJSDK.ShowBanner(true);
	}

	/// <summary>
	/// The camera follows only when the character is level with it or to its right, so it never
	/// moves back left; y is kept and z is pinned to -10. Example: with the character at x 12 and
	/// the camera at x 10, the camera moves to x 12, and with mapEndPos 20 in endless mode, 12 + 10
	/// &gt; 20 calls CreateEndlessMap. While IsReadyState is set, the camera also drifts right 0.8
	/// units per second.
	/// </summary>
	private void Update()
	{
		if (IsReadyState)
		{
			base.transform.Translate(Vector3.right * 0.8f * Time.deltaTime);
		}
		if (!(character.position.x < base.transform.position.x))
		{
			base.transform.position = new Vector3(character.position.x, base.transform.position.y, -10f);
			if (GlobalData.gameMode == GameModel.ENDLESS && base.transform.position.x + 10f > MapLoader.instance.mapEndPos)
			{
				MapLoader.instance.CreateEndlessMap();
			}
		}
	}

	/// <summary>
	/// Only the first call of a shake records the resting position, so calls made while already
	/// shaking keep the original spot that StopShake restores.
	/// </summary>
	public void ShakeCamera(float iShakeIntensity, float iShakeDecay)
	{
		if (!isShaking)
		{
			startShakePosition = base.transform.position;
		}
		shakeIntensity = iShakeIntensity;
		shakeDecay = iShakeDecay;
		isShaking = true;
	}

	public Transform GetCharacter()
	{
		return character;
	}

	public void SetCharacter(Transform trans)
	{
		character = trans;
	}

	public void StopShake()
	{
		isShaking = false;
		base.transform.position = startShakePosition;
		shakeIntensity = 0f;
		shakeDecay = 1f;
	}

	private void ReadyRun()
	{
		IsReadyState = true;
	}

	private void StartRun()
	{
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("Far"))
		{
			IsFar = true;
		}
		else if (collider.CompareTag("Close"))
		{
			IsFar = false;
		}
		else if (collider.CompareTag("Center"))
		{
			CenterOffset = new Vector3(0f, collider.transform.position.y, 0f);
		}
		else if (collider.CompareTag("Finish"))
		{
			if (!IsFinish)
			{
				IsFinish = true;
			}
		}
		else if (collider.CompareTag("FinishJump"))
		{
			// IsEnd reports this arrival flag; the stop point sits 2.5 units right of the trigger,
			// at the camera's current height and depth.
			IsArrive = true;
			CameraStopPos = new Vector3(collider.transform.position.x + 2.5f, base.transform.position.y, base.transform.position.z);
		}
	}

	public void BackToUI()
	{
		StartCoroutine(WaitForBack());
	}

	private IEnumerator WaitForBack()
	{
		TJSDK.ShowBanner(false);
		yield return new WaitForSeconds(0.5f);
		GameSoundMgr.Instance.StopBGSound();
		Util.AlphaTo(Mask.gameObject, 0f, 1f, 1.5f, Back);
	}

	public void BackToReStart()
	{
		StartCoroutine(WaitForRestart());
	}

	private IEnumerator WaitForRestart()
	{
		TJSDK.ShowBanner(false);
		yield return new WaitForSeconds(1.5f);
		GameSoundMgr.Instance.StopBGSound();
		Util.AlphaTo(Mask.gameObject, 0f, 1f, 1.5f, Restart);
	}

	private void Restart()
	{
		Application.LoadLevel("GameScene");
	}

	private void Back()
	{
		Application.LoadLevel("UIScene");
	}

	public bool IsEnd()
	{
		return IsArrive;
	}

	/// <summary>
	/// Example: a character at (30, 2) puts the camera at (31, 3.5, -10) and CenterOffset at (0,
	/// 3.5, 0).
	/// </summary>
	public void ForceToEnd()
	{
		IsFinish = true;
		CameraTargetPos = new Vector3(character.position.x + 1f, character.position.y + 1.5f, -10f);
		base.transform.position = CameraTargetPos;
		CenterOffset = Vector3.up * base.transform.position.y;
	}

	/// <summary>
	/// Revive points left of x 10 snap the camera to x 0; others, such as 25, put it at the revive
	/// x.
	/// </summary>
	public void CheckReviveMgr(Vector3 revivePos)
	{
		if (revivePos.x < 10f)
		{
			Util.SetX(base.transform, 0f);
		}
		else
		{
			Util.SetX(base.transform, revivePos.x);
		}
	}
}
