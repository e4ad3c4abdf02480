using System;
using UnityEngine;

/// <summary>
/// The program's start: builds the scene, then runs the engine's loop on the commands typed on
/// standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		SceneBuilder.Load();
		TouchScreen.Run(Console.In);
		Application.Quit();
	}
}
