using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads "UIScene", then runs one command a line from standard input until the
/// input ends or the game quits.
/// </summary>
public static class Program
{
	public const float FrameTime = 0.02f;

	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Register();
		Application.LoadLevel("UIScene");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		switch (words[0])
		{
			case "tap":
				tk2dUIItem button = target != null ? target.GetComponent<tk2dUIItem>() : null;
				if (button == null)
				{
					Console.WriteLine("no button shown: " + words[1]);
					return;
				}
				button.Click();
				break;
			case "wait":
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 0; i < frames && !Host.quit; i++)
				{
					Host.Step(FrameTime);
				}
				break;
			case "touch":
				// The physics engine's part: OTHER's collider entered NAME's trigger.
				target.SendMessage("OnTriggerEnter", GameObject.Find(words[2]).GetComponent<Collider>());
				break;
			case "event":
				typeof(GameEvent).GetMethod(words[1]).Invoke(Singleton<GameEvent>.Instance, null);
				break;
			case "screen":
				foreach (GameObject root in Host.Roots())
				{
					Print(root.transform, 0);
				}
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	// One line an active object: its sprite (unless its renderer is off), its text, its alpha below 1,
	// and "disabled" for a button that ignores taps.
	private static void Print(Transform t, int depth)
	{
		GameObject go = t.gameObject;
		if (!go.activeSelf)
		{
			return;
		}
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
		TextMesh text = go.GetComponent<TextMesh>();
		tk2dUIItem button = go.GetComponent<tk2dUIItem>();
		if (sprite == null || go.GetComponent<Renderer>().enabled)
		{
			StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name);
			Color? color = sprite != null ? sprite.color : text != null ? text.color : (Color?)null;
			if (sprite != null)
			{
				line.Append(" [" + sprite.spriteName + "]");
			}
			if (text != null)
			{
				line.Append(" \"" + text.text + "\"");
			}
			if (color != null && color.Value.a < 1f)
			{
				line.Append(" alpha " + color.Value.a.ToString("0.00", CultureInfo.InvariantCulture));
			}
			if (button != null && !button.enabled)
			{
				line.Append(" disabled");
			}
			Console.WriteLine(line);
		}
		foreach (Transform child in t)
		{
			Print(child, depth + 1);
		}
	}
}
