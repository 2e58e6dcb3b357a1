using UnityEngine;

/// <summary>
/// Runs one fade of the object's sprite or text colour over scaled game time, then calls done.
/// </summary>
public class ObjAlphaTo : MonoBehaviour
{
	public delegate void AlphaCompleteEvent();

	private float from;

	private float to;

	private float time;

	private float elapsed;

	private AlphaCompleteEvent done;

	public void Play(float from, float to, float time, AlphaCompleteEvent done)
	{
		this.from = from;
		this.to = to;
		this.time = time;
		this.done = done;
		elapsed = 0f;
		SetAlpha(from);
		base.enabled = true;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		SetAlpha(Mathf.Lerp(from, to, elapsed / time));
		if (elapsed >= time)
		{
			// Disabled before done runs, so done may start the next fade here.
			base.enabled = false;
			if (done != null)
			{
				done();
			}
		}
	}

	private void SetAlpha(float alpha)
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null)
		{
			sprite.color.a = alpha;
		}
		TextMesh text = GetComponent<TextMesh>();
		if (text != null)
		{
			text.color.a = alpha;
		}
	}
}
