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
	/// A saved game on the main scene, in English: hero (null: none yet) owned and chosen, the
	/// tutorial done unless tutorial is true; more adds keys.
	/// </summary>
	public static void StartAs(string hero, bool tutorial, System.Action more = null)
	{
		Start(1, () =>
		{
			PlayerPrefs.SetString("Language", "English");
			if (hero != null)
			{
				PlayerPrefs.SetString("ActivePlayer", hero);
				PlayerPrefs.SetInt(hero, 1);
			}
			if (!tutorial)
			{
				PlayerPrefs.SetString("Tutorial", "Tutorial");
			}
			if (more != null)
			{
				more();
			}
		});
	}

	/// <summary>
	/// The same, then a run started from the menu; returns what starting it printed.
	/// </summary>
	public static List<string> StartRun(string hero, bool tutorial, System.Action more = null)
	{
		StartAs(hero, tutorial, more);
		return Type("click Button_Menu", "click Button_PlayGameFromMenu");
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static string L(string key)
	{
		return Localization.instance.Get(key);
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
