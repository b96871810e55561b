using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game through the start's own commands, as a player types them.
/// </summary>
static class Player
{
	/// <summary>
	/// A fresh start on scene 0 or 1; seed puts the saved PlayerPrefs in place first.
	/// </summary>
	public static void Start(int scene, System.Action seed = null)
	{
		Host.Boot(scene, seed);
	}

	/// <summary>
	/// Types the commands in order and returns every line they printed.
	/// </summary>
	public static List<string> Type(params string[] commands)
	{
		List<string> lines = new List<string>();
		foreach (string command in commands)
		{
			lines.AddRange(Host.Do(command));
		}
		return lines;
	}

	/// <summary>
	/// The object of that name, shown or hidden.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Engine.FindAny(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Engine.FindAny(name).GetComponent<T>();
	}
}
