/*
 * Moves a platform or obstacle each frame while the hero's x is within 100 units of it, in the
 * direction picked in the inspector. Start fixes the signs of moveSpeed and moveSpeedY for that
 * direction. CheckMove then translates the object, flipping the signs in the back-and-forth and
 * diagonal modes so it swings within moveDictanceLimit, centred on its start position.
 */
using UnityEngine;

public class FloorMove : MonoBehaviour
{
	protected bool isAct;

	protected Transform hero;

	protected Vector3 initPos;

	[Header("X轴移动速度 :")]
	[Range(0f, 50f)]
	public float moveSpeed = 2f;

	[Header("Y轴移动速度 :")]
	[Range(0f, 50f)]
	public float moveSpeedY = 2f;

	private float actDistanceWithHero = 100f;

	private float stopDistanceWithHero = 100f;

	[Header("障碍移动方向 :")]
	public MoveDirection moveDirction = MoveDirection.right;

	[Header("相对于自身或世界运动 :")]
	public Space space = Space.Self;

	[Header("移动距离上限 (斜向以X轴为准) :")]
	[Range(0f, 50f)]
	public float moveDictanceLimit = 3f;

	/// <summary>
	/// HeroCtrl.instance must be set before this runs. left, down and leftRight begin with a
	/// negative speed, so leftRight first moves left and down moves down; leftUp_RightDown begins
	/// moving right and down.
	/// </summary>
	protected void Start()
	{
		hero = HeroCtrl.instance.transform;
		initPos = base.transform.position;
		moveSpeed = Mathf.Abs(moveSpeed);
		if (moveDirction == MoveDirection.leftRight || moveDirction == MoveDirection.left || moveDirction == MoveDirection.down)
		{
			moveSpeed = -Mathf.Abs(moveSpeed);
		}
		if (moveDirction == MoveDirection.leftUp_RightDown)
		{
			moveSpeedY = -Mathf.Abs(moveSpeedY);
		}
	}

	private void Update()
	{
		if (hero.position.x > base.transform.position.x - actDistanceWithHero && hero.position.x < base.transform.position.x + actDistanceWithHero)
		{
			CheckMove();
			isAct = true;
		}
		else
		{
			isAct = false;
		}
	}

	private void CheckMove()
	{
		if (moveDirction == MoveDirection.left || moveDirction == MoveDirection.right || moveDirction == MoveDirection.leftRight)
		{
			if (moveDirction == MoveDirection.leftRight)
			{
				// Example: initPos.x 10 and a limit of 3 reverse the motion once x drops below 8.5
				// or passes 11.5, giving a 3-unit swing.
				if (base.transform.position.x + moveDictanceLimit / 2f < initPos.x)
				{
					moveSpeed = Mathf.Abs(moveSpeed);
				}
				if (base.transform.position.x - moveDictanceLimit / 2f > initPos.x)
				{
					moveSpeed = -Mathf.Abs(moveSpeed);
				}
			}
			base.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime, space);
		}
		// The vertical modes reuse moveSpeed, not moveSpeedY.
		if (moveDirction == MoveDirection.up || moveDirction == MoveDirection.down || moveDirction == MoveDirection.upDown)
		{
			if (moveDirction == MoveDirection.upDown)
			{
				if (base.transform.position.y + moveDictanceLimit / 2f < initPos.y)
				{
					moveSpeed = Mathf.Abs(moveSpeed);
				}
				if (base.transform.position.y - moveDictanceLimit / 2f > initPos.y)
				{
					moveSpeed = -Mathf.Abs(moveSpeed);
				}
			}
			base.transform.Translate(Vector3.up * moveSpeed * Time.deltaTime, space);
		}
		if (moveDirction != MoveDirection.leftDown_RightUp && moveDirction != MoveDirection.leftUp_RightDown)
		{
			return;
		}
		// Diagonal bounds are checked on x only; at each end both speeds flip together, so the
		// path runs back along the same diagonal.
		if (base.transform.position.x + moveDictanceLimit / 2f < initPos.x)
		{
			moveSpeed = Mathf.Abs(moveSpeed);
			if (moveDirction == MoveDirection.leftDown_RightUp)
			{
				moveSpeedY = Mathf.Abs(moveSpeedY);
			}
			else if (moveDirction == MoveDirection.leftUp_RightDown)
			{
				moveSpeedY = -Mathf.Abs(moveSpeedY);
			}
		}
		if (base.transform.position.x - moveDictanceLimit / 2f > initPos.x)
		{
			moveSpeed = -Mathf.Abs(moveSpeed);
			if (moveDirction == MoveDirection.leftDown_RightUp)
			{
				moveSpeedY = -Mathf.Abs(moveSpeedY);
			}
			else if (moveDirction == MoveDirection.leftUp_RightDown)
			{
				moveSpeedY = Mathf.Abs(moveSpeedY);
			}
		}
		base.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime, space);
		base.transform.Translate(Vector3.up * moveSpeedY * Time.deltaTime, space);
	}
}
