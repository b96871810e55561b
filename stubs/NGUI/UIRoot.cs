// Stand-in for NGUI's UIRoot: marks the top of a UI tree and broadcasts messages down it.
using UnityEngine;
using System.Collections.Generic;

public class UIRoot : MonoBehaviour
{
	// Sends funcName(param) to the object of every active, enabled UIRoot and its active descendants;
	// no receiver is required. Each object gets it once, even under nested roots.
	public static void Broadcast(string funcName, object param)
	{
		List<GameObject> targets = new List<GameObject>();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		foreach (GameObject go in Engine.AllObjects)
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			UIRoot root = go.GetComponent<UIRoot>();
			if (root != null && root.enabled)
			{
				Collect(go.transform, targets, seen);
			}
		}
		foreach (GameObject go in targets)
		{
			Engine.SendMessage(go, funcName, param);
		}
	}

	static void Collect(Transform t, List<GameObject> targets, HashSet<GameObject> seen)
	{
		if (!t.gameObject.activeInHierarchy || !seen.Add(t.gameObject))
		{
			return;
		}
		targets.Add(t.gameObject);
		for (int i = 0; i < t.childCount; i++)
		{
			Collect(t.GetChild(i), targets, seen);
		}
	}
}
