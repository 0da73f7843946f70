using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>Plays the scenes that the start builds, with the commands it reads.</summary>
static class Play
{
	/// <summary>Loads a scene, with the scripts' static state as at launch.</summary>
	public static void Load(int level)
	{
		(Time.timeScale, SC_PauseMenu.b_Ispaused, SC_PauseMenu.f_customSensibility, SC_NotDestroyed.b_IsRunning) = (1, false, 4, false);
		Program.Register();
		Engine.Load(level);
	}

	/// <summary>Runs the commands, a frame each, and returns what the game printed.</summary>
	public static string Run(params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}

	/// <summary>The last screen the output shows.</summary>
	public static string Screen(string output) => Regex.Matches(output, "^screen: (.*)$", RegexOptions.Multiline)[^1].Groups[1].Value;

	public static int Count(string output, string line) => Regex.Matches(output, $"^{Regex.Escape(line)}$", RegexOptions.Multiline).Count;

	/// <summary>How far the object has turned to the right from +z, in degrees.</summary>
	public static double Angle(Transform transform) => Math.Atan2(transform.forward.x, transform.forward.z) * 180 / Math.PI;

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
