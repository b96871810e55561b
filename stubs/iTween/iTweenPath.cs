// Stand-in for iTween's iTweenPath: a named list of nodes that iTweenPath.GetPath finds by name.
using UnityEngine;
using System;
using System.Collections.Generic;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// The enabled paths; looked up by name, ignoring case, when GetPath is called.
	static List<iTweenPath> registry = new List<iTweenPath>();

	static iTweenPath()
	{
		Engine.ResetHooks += () => registry.Clear();
	}

	void OnEnable()
	{
		if (!registry.Contains(this))
		{
			registry.Add(this);
		}
	}

	void OnDisable()
	{
		registry.Remove(this);
	}

	void OnDestroy()
	{
		registry.Remove(this);
	}

	// The nodes of the path of that name (the latest enabled one wins), or null with a log line.
	public static Vector3[] GetPath(string requestedName)
	{
		for (int i = registry.Count - 1; i >= 0; i--)
		{
			iTweenPath path = registry[i];
			if (path != null && path.nodes != null && string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
			{
				return path.nodes.ToArray();
			}
		}
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}
