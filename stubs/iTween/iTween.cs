// Stand-in for the iTween tweening library: MoveTo along a path in scaled time, Stop, Hash.
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	[System.NonSerialized]
	Vector3[] points;
	[System.NonSerialized]
	float[] distances;	// distance along the path at each point
	[System.NonSerialized]
	float duration;
	[System.NonSerialized]
	float elapsed;
	[System.NonSerialized]
	bool orientToPath;
	[System.NonSerialized]
	bool stopped;

	// Pairs of key, value; keys are lowercased as iTween does. Numbers stay as given (read with Convert.ToSingle).
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.Log("iTween: Hash needs an even number of arguments");
			return table;
		}
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		}
		return table;
	}

	// Adds a tween to target that carries its position through args["path"] in args["time"] seconds
	// (default 1) of scaled time. The only ease used is linear: the stand-in moves at constant speed
	// along straight lines between the nodes, not along iTween's curved spline.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			clean[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		Vector3[] path = clean["path"] as Vector3[];
		if (target == null || path == null || path.Length == 0)
		{
			Debug.Log("iTween: MoveTo needs a target and a path");
			return;
		}

		// A newer move on the same object replaces the one running there.
		foreach (iTween running in target.GetComponents<iTween>())
		{
			running.Finish();
		}

		List<Vector3> nodes = new List<Vector3>(path);
		Vector3 start = target.transform.position;
		if (Distance(start, nodes[0]) > 0.0001f)
		{
			nodes.Insert(0, start);
		}

		iTween tween = target.AddComponent<iTween>();
		tween.points = nodes.ToArray();
		tween.distances = new float[tween.points.Length];
		for (int i = 1; i < tween.points.Length; i++)
		{
			tween.distances[i] = tween.distances[i - 1] + Distance(tween.points[i - 1], tween.points[i]);
		}
		tween.duration = clean.ContainsKey("time") ? Convert.ToSingle(clean["time"]) : 1f;
		tween.orientToPath = clean.ContainsKey("orienttopath") && Convert.ToBoolean(clean["orienttopath"]);
		tween.elapsed = 0f;
	}

	// Stops every running tween where it is and removes it.
	public static void Stop()
	{
		foreach (GameObject go in Engine.AllObjects)
		{
			foreach (iTween tween in go.GetComponents<iTween>())
			{
				tween.Finish();
			}
		}
	}

	void Update()
	{
		if (stopped || points == null)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (duration <= 0f || elapsed >= duration)
		{
			Place(1f);
			Finish();
			return;
		}
		Place(elapsed / duration);
	}

	// Puts the object at fraction t (0..1) of the path's length.
	void Place(float t)
	{
		float total = distances[distances.Length - 1];
		int last = points.Length - 1;
		if (last == 0 || total <= 0f)
		{
			transform.position = points[last];
			return;
		}
		float along = total * t;
		int i = 1;
		while (i < last && distances[i] < along)
		{
			i++;
		}
		float length = distances[i] - distances[i - 1];
		float part = length > 0f ? (along - distances[i - 1]) / length : 1f;
		Vector3 position = Vector3.Lerp(points[i - 1], points[i], part);
		transform.position = position;
		if (orientToPath && Distance(position, points[i]) > 0.0001f)
		{
			// Faces the node it is heading for at once (iTween smooths this over lookTime).
			transform.LookAt(points[i]);
		}
	}

	void Finish()
	{
		if (stopped)
		{
			return;
		}
		stopped = true;
		Destroy(this);
	}

	static float Distance(Vector3 a, Vector3 b)
	{
		float x = a.x - b.x;
		float y = a.y - b.y;
		float z = a.z - b.z;
		return (float)Math.Sqrt(x * x + y * y + z * z);
	}
}
