// Stand-in for 2D Toolkit (tk2d), the UI and sprite asset: sprites keep a name and a colour, and a
// UI item raises its click events when the host clicks it. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = string.Empty;

	public Color color = Color.white;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 960;

	public int nativeResolutionHeight = 640;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public event Action<tk2dUIItem> OnClickUIItem;

	/// <summary>A tap from the host; a disabled item or one whose object is inactive ignores it.</summary>
	public void Click()
	{
		if (!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		if (OnClick != null)
		{
			OnClick();
		}
		if (OnClickUIItem != null)
		{
			OnClickUIItem(this);
		}
	}
}
