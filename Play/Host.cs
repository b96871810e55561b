using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

/// <summary>
/// The start: does Unity's part for the scripts. It builds the scenes, runs the frames (30 a second
/// of game time, only while a command runs) and turns typed commands into touches, triggers, key
/// presses and inspector edits. It prints the engine's output lines and its own short answers.
/// </summary>
public static class Host
{
	static string prefsPath;
	static Action<string> echo;
	static List<string> printed;
	static bool quitRequested;

	static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		prefsPath = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "player.prefs");
		echo = Console.WriteLine;

		Boot(0, () => PlayerPrefs.LoadFile(prefsPath));
		// Raised by Application.Quit; PluginsManager kills the process right after it.
		Application.quitting += SavePrefs;

		string line;
		while (!quitRequested && !Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			Do(line);
		}
		// The end of input or `quit`; a game that quit itself saved already.
		if (!Application.isQuitting)
		{
			SavePrefs();
		}
		return 0;
	}

	/// <summary>
	/// A fresh start: forgets every object, runs seed (to put PlayerPrefs in place), loads the intro
	/// and runs its first frame. With scene 1 it then runs the intro two seconds, loads the main scene
	/// as the intro would, keeping the intro's DontDestroyOnLoad objects, and runs one frame of it.
	/// </summary>
	public static void Boot(int scene, Action seed = null)
	{
		Engine.Reset();
		ForgetStatics();
		Engine.Output = Print;
		Engine.FrameTime = 1f / 30f;
		if (seed != null)
		{
			seed();
		}
		Screen.width = 640;
		Screen.height = 1136;
		Scenes.Register();
		SceneManager.LoadScene(0);
		Engine.Frame();
		if (scene == 1)
		{
			// The intro's own start (a saved language begins the story a second in) is over by the
			// time a player has read the story, so it is not left to fire in the main scene.
			Engine.Run(2f);
			SceneManager.LoadScene(1);
			Engine.Frame();
		}
	}

	/// <summary>
	/// Runs one typed command and returns the lines it printed: the engine's output lines and, for a
	/// command that cannot be done, one line saying why.
	/// </summary>
	public static List<string> Do(string command)
	{
		List<string> lines = new List<string>();
		List<string> outer = printed;
		printed = lines;
		Engine.Output = Print;
		try
		{
			Run(command);
		}
		finally
		{
			printed = outer;
		}
		return lines;
	}

	static void Print(string line)
	{
		if (printed != null)
		{
			printed.Add(line);
		}
		if (echo != null)
		{
			echo(line);
		}
	}

	static void SavePrefs()
	{
		if (prefsPath != null)
		{
			PlayerPrefs.SaveFile(prefsPath);
		}
	}

	static void Run(string command)
	{
		string text = command.Trim();
		if (text.Length == 0 || text.StartsWith("#"))
		{
			return;
		}
		string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "click":
				if (words.Length != 2)
				{
					Print("usage: click NAME");
				}
				else if (Engine.FindAny(words[1]) == null)
				{
					Print("no object " + words[1]);
				}
				else if (!Engine.Click(words[1]))
				{
					Print(words[1] + " is not on screen");
				}
				else
				{
					Engine.Frame();
				}
				break;

			case "touch":
				if (words.Length != 3)
				{
					Print("usage: touch NAME OTHER");
				}
				else
				{
					Touch(words[1], words[2]);
				}
				break;

			case "call":
				if (words.Length < 3)
				{
					Print("usage: call NAME METHOD [ARG]");
				}
				else
				{
					Call(words[1], words[2], words.Length > 3 ? Rest(text, 3) : null);
				}
				break;

			case "set":
				if (words.Length < 4 || words[2].IndexOf('.') <= 0)
				{
					Print("usage: set NAME Component.field VALUE");
				}
				else
				{
					Set(words[1], words[2], Rest(text, 3));
				}
				break;

			case "key":
				KeyCode key;
				if (words.Length != 2)
				{
					Print("usage: key KEY");
				}
				else if (!Enum.TryParse(words[1], true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
				{
					Print("unknown key " + words[1]);
				}
				else
				{
					Engine.PressKey(key);
					Engine.Frame();
				}
				break;

			case "pause":
			case "resume":
				if (words.Length != 1)
				{
					Print("usage: " + words[0]);
				}
				else
				{
					Engine.ApplicationPause(words[0] == "pause");
					Engine.Frame();
				}
				break;

			case "wait":
				float seconds;
				if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0f)
				{
					Print("usage: wait SECONDS");
				}
				else
				{
					Engine.Run(seconds);
				}
				break;

			case "show":
				if (words.Length == 1)
				{
					ShowScreen();
				}
				else if (words.Length == 2)
				{
					ShowObject(words[1]);
				}
				else
				{
					Print("usage: show [NAME]");
				}
				break;

			case "prefs":
				ShowPrefs();
				break;

			case "quit":
				quitRequested = true;
				break;

			default:
				Print("unknown command " + words[0]);
				break;
		}
	}

	// The words from index on, as typed (a string value may hold spaces).
	static string Rest(string text, int index)
	{
		string rest = text;
		for (int i = 0; i < index; i++)
		{
			rest = rest.TrimStart();
			int space = 0;
			while (space < rest.Length && !char.IsWhiteSpace(rest[space]))
			{
				space++;
			}
			rest = rest.Substring(space);
		}
		return rest.Trim();
	}

	static GameObject FindActive(string name)
	{
		foreach (GameObject go in Engine.AllObjects)
		{
			if (go != null && go.name == name && go.activeInHierarchy)
			{
				return go;
			}
		}
		return null;
	}

	// NAME is an object's name or, when no object has it, the type of a script on one (so
	// "call Player_Life PlayerHit" reaches the hero). Says so when there is none.
	static GameObject Resolve(string name)
	{
		GameObject go = FindActive(name) ?? Engine.FindAny(name);
		if (go != null)
		{
			return go;
		}
		foreach (GameObject candidate in Engine.AllObjects)
		{
			if (candidate == null)
			{
				continue;
			}
			foreach (Component component in candidate.GetComponents<Component>())
			{
				if (component.GetType().Name == name)
				{
					return candidate;
				}
			}
		}
		Print("no object " + name);
		return null;
	}

	// The active object NAME, or null after saying why there is none.
	static GameObject Active(string name)
	{
		if (Engine.FindAny(name) == null)
		{
			Print("no object " + name);
			return null;
		}
		GameObject go = FindActive(name);
		if (go == null)
		{
			Print(name + " is not active");
		}
		return go;
	}

	static void Touch(string name, string otherName)
	{
		GameObject target = Active(name);
		if (target == null)
		{
			return;
		}
		GameObject other = Active(otherName);
		if (other == null)
		{
			return;
		}
		Collider collider = other.GetComponent<Collider>();
		if (collider == null)
		{
			Print(otherName + " has no collider");
			return;
		}
		Engine.Trigger(target, collider);
		Engine.Frame();
	}

	static readonly string[] purchases = { "payResult", "FirstPurchase", "PromoFirstPurchase" };

	static void Call(string name, string methodName, string arg)
	{
		GameObject go = Resolve(name);
		if (go == null)
		{
			return;
		}
		int count = arg == null ? 0 : 1;
		MethodInfo found = null;
		bool named = false;
		foreach (Component component in go.GetComponents<Component>())
		{
			for (Type type = component.GetType(); type != null && found == null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (method.Name == methodName)
					{
						named = true;
						if (method.GetParameters().Length == count)
						{
							found = method;
							break;
						}
					}
				}
			}
			if (found != null)
			{
				break;
			}
		}
		if (found == null)
		{
			Print(named ? methodName + " of " + name + (count == 0 ? " needs an argument" : " takes no argument") : name + " has no method " + methodName);
			return;
		}
		// The purchase answers come only from the SuperSDK, and the promotion only through its dates.
		if (found.DeclaringType == typeof(IAP_Manager) && Array.IndexOf(purchases, methodName) >= 0)
		{
			Print("call cannot reach " + methodName + ": purchases go through the store");
			return;
		}
		object value = null;
		if (count == 1)
		{
			Type type = found.GetParameters()[0].ParameterType;
			if (!TryParse(arg, type, out value))
			{
				Print("cannot read " + arg + " as " + TypeName(type));
				return;
			}
		}
		Engine.SendMessage(go, methodName, value);
		Engine.Frame();
	}

	static void Set(string name, string member, string text)
	{
		GameObject go = Resolve(name);
		if (go == null)
		{
			return;
		}
		int dot = member.IndexOf('.');
		string componentName = member.Substring(0, dot);
		string fieldName = member.Substring(dot + 1);
		Component component = null;
		foreach (Component c in go.GetComponents<Component>())
		{
			for (Type type = c.GetType(); type != null && component == null; type = type.BaseType)
			{
				if (type.Name == componentName)
				{
					component = c;
				}
			}
			if (component != null)
			{
				break;
			}
		}
		if (component == null)
		{
			Print(name + " has no " + componentName);
			return;
		}
		const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		FieldInfo field = null;
		PropertyInfo property = null;
		for (Type type = component.GetType(); type != null && field == null && property == null; type = type.BaseType)
		{
			field = type.GetField(fieldName, flags | BindingFlags.DeclaredOnly);
			if (field == null)
			{
				property = type.GetProperty(fieldName, flags | BindingFlags.DeclaredOnly);
				if (property != null && (!property.CanWrite || property.GetIndexParameters().Length > 0))
				{
					property = null;
				}
			}
		}
		if (field == null && property == null)
		{
			Print(componentName + " has no field " + fieldName);
			return;
		}
		Type valueType = field != null ? field.FieldType : property.PropertyType;
		object value;
		if (!TryParse(text, valueType, out value))
		{
			Print("cannot read " + text + " as " + TypeName(valueType));
			return;
		}
		try
		{
			if (field != null)
			{
				field.SetValue(component, value);
			}
			else
			{
				property.SetValue(component, value);
			}
		}
		catch (TargetInvocationException e)
		{
			Exception inner = e.InnerException ?? e;
			Engine.Emit("error: " + inner.GetType().Name + ": " + inner.Message + " (in " + component.GetType().Name + "." + fieldName + ")");
		}
		Engine.Frame();
	}

	static bool TryParse(string text, Type type, out object value)
	{
		value = null;
		CultureInfo invariant = CultureInfo.InvariantCulture;
		if (type == typeof(string) || type == typeof(object))
		{
			value = text;
			return true;
		}
		if (type == typeof(int))
		{
			return Parsed(int.TryParse(text, NumberStyles.Integer, invariant, out int i), i, out value);
		}
		if (type == typeof(float))
		{
			return Parsed(float.TryParse(text, NumberStyles.Float, invariant, out float f), f, out value);
		}
		if (type == typeof(bool))
		{
			return Parsed(bool.TryParse(text, out bool b), b, out value);
		}
		if (type.IsEnum)
		{
			return Parsed(Enum.TryParse(type, text, true, out object e) && Enum.IsDefined(type, e), e, out value);
		}
		// A reference: the object of that name (or its component of that type), or null.
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			if (text == "null")
			{
				return true;
			}
			GameObject go = Engine.FindAny(text);
			if (go == null)
			{
				return false;
			}
			value = type == typeof(GameObject) ? (object)go : Placeholders.Find(go, type);
			return value != null;
		}
		return false;
	}

	static bool Parsed(bool ok, object parsed, out object value)
	{
		value = parsed;
		return ok;
	}

	static string TypeName(Type type)
	{
		if (type == typeof(int))
		{
			return "int";
		}
		if (type == typeof(float))
		{
			return "float";
		}
		if (type == typeof(bool))
		{
			return "bool";
		}
		if (type == typeof(string))
		{
			return "string";
		}
		return type.Name;
	}

	static void ShowScreen()
	{
		foreach (GameObject go in new List<GameObject>(Engine.AllObjects))
		{
			if (go == null || !go.activeInHierarchy)
			{
				continue;
			}
			foreach (UILabel label in go.GetComponents<UILabel>())
			{
				if (label.enabled)
				{
					Print("label " + go.name + ": " + label.text);
				}
			}
			foreach (UISprite sprite in go.GetComponents<UISprite>())
			{
				if (sprite.enabled)
				{
					Print("sprite " + go.name + ": " + sprite.spriteName);
				}
			}
		}
	}

	static void ShowObject(string name)
	{
		GameObject go = Resolve(name);
		if (go == null)
		{
			return;
		}
		string state = go.activeInHierarchy ? "active" : go.activeSelf ? "hidden (a parent is inactive)" : "inactive";
		Transform parent = go.transform.parent;
		Print(name + ": " + state + (parent != null ? ", under " + parent.name : "") + (go.tag != null && go.tag != "Untagged" ? ", tag " + go.tag : ""));
		foreach (Component component in go.GetComponents<Component>())
		{
			Print("  " + component.GetType().Name);
			foreach (string line in Members(component))
			{
				Print("    " + line);
			}
		}
	}

	// Properties of UnityEngine.Object and Component that every component shares; not worth a line.
	static readonly HashSet<string> common = new HashSet<string>
	{
		"name", "tag", "transform", "gameObject", "hideFlags", "isActiveAndEnabled", "useGUILayout", "runInEditMode",
	};

	static List<string> Members(Component component)
	{
		List<string> lines = new List<string>();
		HashSet<string> seen = new HashSet<string>();
		for (Type type = component.GetType(); type != null && type != typeof(Component) && type != typeof(UnityEngine.Object) && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				string value = seen.Add(field.Name) ? Format(field.GetValue(component)) : null;
				if (value != null)
				{
					lines.Add(field.Name + " = " + value);
				}
			}
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0 || common.Contains(property.Name) || !seen.Add(property.Name))
				{
					continue;
				}
				string value;
				try
				{
					value = Format(property.GetValue(component));
				}
				catch (Exception)
				{
					continue;
				}
				if (value != null)
				{
					lines.Add(property.Name + " = " + value);
				}
			}
		}
		lines.Sort(StringComparer.Ordinal);
		return lines;
	}

	static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		UnityEngine.Object obj = value as UnityEngine.Object;
		if (!ReferenceEquals(obj, null))
		{
			return obj == null ? "null" : obj.name;
		}
		if (value is string)
		{
			return "\"" + value + "\"";
		}
		if (value is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
			{
				items.Add(Format(item));
			}
			return "[" + string.Join(", ", items) + "]";
		}
		if (value is IFormattable)
		{
			return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		}
		string text = value.ToString();
		Type type = value.GetType();
		if (text == type.FullName && type.IsValueType)
		{
			// A struct with no text of its own: its public fields, or nothing to show (a Quaternion).
			List<string> fields = new List<string>();
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				fields.Add(Format(field.GetValue(value)));
			}
			return fields.Count > 0 ? "(" + string.Join(", ", fields) + ")" : null;
		}
		return text;
	}

	// One line a key, sorted, as the prefs file holds it: type, key and value, tab-separated.
	static void ShowPrefs()
	{
		foreach (string line in PlayerPrefs.Lines())
		{
			Print(line);
		}
	}

	// Static references that a fresh launch would not have: singletons of the last boot, and
	// DontDestroy's first-copy flag.
	static void ForgetStatics()
	{
		foreach (Type type in typeof(Host).Assembly.GetTypes())
		{
			if (type.Namespace != null || !typeof(Component).IsAssignableFrom(type) || type.ContainsGenericParameters)
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				if (!field.IsInitOnly && !field.IsLiteral && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
				{
					field.SetValue(null, null);
				}
			}
		}
		FieldInfo created = typeof(DontDestroy).GetField("created", BindingFlags.NonPublic | BindingFlags.Static);
		if (created != null)
		{
			created.SetValue(null, false);
		}
	}
}
