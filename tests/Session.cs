using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the host, as a user types it, with its printed lines and a PlayerPrefs file of its own.</summary>
public class Session
{
	public readonly List<string> Lines = new List<string>();
	public readonly Host Host;

	public Session(string scene = "Splash", string prefs = null, int seed = 1)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		UnityEngine.Random.seed = seed;
		Host = new Host(Lines.Add);
		Host.Start(scene);
	}

	public Session Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
		return this;
	}

	public static GameObject Object(string name) { return Host.Find(name); }

	public static string Text(string label) { return Object(label).GetComponent<UILabel>().text; }

	public static bool Active(string name) { return Object(name).activeInHierarchy; }
}
