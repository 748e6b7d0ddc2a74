using System;
using System.IO;
using System.Reflection;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test drives the scripts through the example's Host on a fresh engine: no saved prefs, the
/// game's static fields cleared, the stand-ins' settings back to their defaults, and what they
/// print captured.
/// </summary>
public abstract class HostTest
{
	readonly StringWriter printed = new StringWriter ();
	readonly Host host;

	protected HostTest ()
	{
		PlayerPrefs.DeleteAll ();
		foreach (Type type in typeof(Horse_Run).Assembly.GetTypes ())
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Static))
				if (!field.IsLiteral)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		GameObject.live.Clear ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.loadedLevelName = null;
		Screen.width = 1024;
		Screen.height = 768;
		Time.timeScale = 1;
		HZInterstitialAd.ready = false;
		Advertisement.ready = false;
		Console.SetOut (printed);
		host = new Host ();
	}

	/// <summary>Runs the lines; returns the last state line.</summary>
	protected string Run (params string[] lines)
	{
		string state = null;
		foreach (string line in lines)
			state = host.Run (line);
		return state;
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed ()
	{
		string text = printed.ToString ();
		printed.GetStringBuilder ().Clear ();
		return text;
	}
}
