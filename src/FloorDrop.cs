/*
 * Makes a floor fall a short time after the player first touches it, and puts the floor back when
 * the hero revives.
 */
using System.Collections;
using UnityEngine;

public class FloorDrop : MonoBehaviour
{
	private bool hasEnter;

	private Vector3 InitPos;

	private float waitDropTime = 2.5f;

	private void Start()
	{
		InitPos = base.transform.position;
	}

	private void OnEnable()
	{
		Singleton<GameEvent>.Instance.Revive += Revive;
	}

	private void OnDisable()
	{
		Singleton<GameEvent>.Instance.Revive -= Revive;
	}

	/// <summary>
	/// Undoes a drop: the floor can trigger again, returns to its start position with gravity off,
	/// and its pending drop is stopped; stopping by name works because DropFloor is started by
	/// name.
	/// </summary>
	private void Revive()
	{
		hasEnter = false;
		base.transform.position = InitPos;
		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		StopCoroutine("DropFloor");
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("~~~~~~~~~~~~OnTriggerEnter   FloorDrop");
		if (other.gameObject.CompareTag("Player") && !hasEnter)
		{
			hasEnter = true;
			StartCoroutine("DropFloor");
		}
	}

	/// <summary>
	/// Gravity is on from 2.5 s after the touch until 5 s later.
	/// </summary>
	private IEnumerator DropFloor()
	{
		yield return new WaitForSeconds(waitDropTime);
		GetComponent<Rigidbody>().useGravity = true;
		yield return new WaitForSeconds(5f);
		GetComponent<Rigidbody>().useGravity = false;
	}
}
