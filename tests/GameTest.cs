using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the program over its own data folder, driven with the example's
/// commands; what the game logs is kept in log.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	private readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("AD_FILL", null);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Host.Reset();
		GlobalData.unLockNum = 1;
		GlobalData.reviveTimes = 1;
		GameUICtrl.dieNum = 0;
		com.tj.sdk.TJPay.answerPaid = false;
		typeof(UISceneMgr).GetField("isShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Console.SetOut(log);
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Execute(line);
		}
	}

	protected void Open()
	{
		Application.LoadLevel("UIScene");
	}

	/// <summary>From the menu, taps the button and waits for GameScene.</summary>
	protected void Play(string button)
	{
		Open();
		Run("wait 1", "tap " + button, "wait 1.2");
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string SpriteOf(string name)
	{
		return Get<tk2dBaseSprite>(name).spriteName;
	}

	protected static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
	}

	/// <summary>Starts the example as its own process over the data folder and returns what it printed.</summary>
	protected static string RunExample(string input, string lang)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.Environment["LANG"] = lang;
		info.Environment["PERSISTENT_DATA_PATH"] = Application.persistentDataPath;
		using (Process process = Process.Start(info))
		{
			process.StandardInput.Write(input);
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}
}
