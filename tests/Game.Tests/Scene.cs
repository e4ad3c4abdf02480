using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh scene from the start's own builder, with saved prefs in a new temporary folder and the
/// log kept for the test to read.
/// </summary>
public sealed class Scene : IDisposable
{
	private readonly StringWriter log = new StringWriter();

	public Scene()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Debug.Writer = log;
		SceneBuilder.Load();
	}

	public string Log { get { return log.ToString(); } }

	/// <summary>Types commands as a player would, one a line.</summary>
	public Scene Type(params string[] commands)
	{
		foreach (string command in commands) TouchScreen.Execute(command);
		return this;
	}

	public void Dispose()
	{
		Debug.Writer = Console.Out;
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
	}
}
