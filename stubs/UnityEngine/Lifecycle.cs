// Stand-in for Unity's object lifecycle: Awake/OnEnable/Start/OnDisable/OnDestroy, deferred Destroy, and unloading and building scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static readonly List<Object> toDestroy = new List<Object>();

		// While a scene builder runs, adding components and activating objects call no messages.
		internal static bool building;

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals(mb, null))
			{
				return;
			}
			behaviours.Add(mb);
			unstarted.Add(mb);
			if (!building && mb.gameObject.activeInHierarchy)
			{
				Wake(mb);
			}
		}

		// Awake once, then OnEnable if enabled.
		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallMessage(mb, "Awake");
			}
			if (mb.enabled && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.enabledCalled = true;
				CallMessage(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.enabledCalled)
			{
				mb.enabledCalled = false;
				CallMessage(mb, "OnDisable");
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (building || mb.destroyed || !mb.awoken || ReferenceEquals(mb.gameObject, null) || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			if (mb.enabled)
			{
				Wake(mb);
			}
			else
			{
				Sleep(mb);
			}
		}

		// After SetActive or a change of parent: wakes or puts to sleep the subtree whose state changed.
		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			bool nowActive = go.activeInHierarchy;
			if (!wasActive && nowActive && !building)
			{
				Activate(go);
			}
			else if (wasActive && !nowActive)
			{
				Deactivate(go);
			}
		}

		static void Activate(GameObject go)
		{
			WakeObject(go);
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeInHierarchy)
				{
					Activate(child.gameObject);
				}
			}
		}

		static void WakeObject(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (!go.activeInHierarchy)
				{
					return;
				}
				if (!mb.destroyed)
				{
					Wake(mb);
				}
			}
		}

		// OnDisable and the end of every coroutine, on the object and its children.
		static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (!mb.destroyed)
				{
					Sleep(mb);
					StopCoroutines(mb, null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && !mb.destroyPending && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// Start before the first Update, also for behaviours that another Start wakes.
		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour mb in unstarted.ToArray())
				{
					if (mb.started || mb.destroyed)
					{
						unstarted.Remove(mb);
					}
					else if (mb.awoken && Runs(mb))
					{
						mb.started = true;
						unstarted.Remove(mb);
						CallMessage(mb, "Start");
						again = true;
					}
				}
			}
		}

		static void CallEach(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Runs(mb))
				{
					CallMessage(mb, message);
				}
			}
		}

		internal static void DestroyLater(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed || obj.destroyPending)
			{
				return;
			}
			toDestroy.Add(obj);
			GameObject go = obj as GameObject;
			if (!ReferenceEquals(go, null))
			{
				foreach (GameObject g in Subtree(go))
				{
					g.destroyPending = true;
					foreach (Component c in g.components)
					{
						c.destroyPending = true;
					}
				}
			}
			else
			{
				obj.destroyPending = true;
			}
		}

		static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object[] now = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object obj in now)
				{
					DestroyNow(obj);
				}
			}
			objects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(mb => mb.destroyed);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (!ReferenceEquals(go, null))
			{
				DestroyObject(go);
			}
			else if (component is Transform)
			{
				// Destroying a Transform destroys its whole object in this stub, unlike Unity,
				// which refuses to destroy a Transform and logs an error instead.
				DestroyObject(component.gameObject);
			}
			else if (!ReferenceEquals(component, null))
			{
				DestroyComponent(component);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyObject(GameObject go)
		{
			if (go.destroyed)
			{
				return;
			}
			List<GameObject> all = Subtree(go);
			foreach (GameObject g in all)
			{
				foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
				{
					if (!mb.destroyed)
					{
						Sleep(mb);
					}
				}
			}
			foreach (GameObject g in all)
			{
				foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
				{
					if (!mb.destroyed && mb.awoken)
					{
						CallMessage(mb, "OnDestroy");
					}
				}
			}
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (!ReferenceEquals(mb, null))
					{
						StopCoroutines(mb, null);
						CancelInvokes(mb);
					}
				}
			}
			Transform parent = go.transform.parentTransform;
			if (!ReferenceEquals(parent, null))
			{
				parent.children.Remove(go.transform);
			}
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (!ReferenceEquals(mb, null))
			{
				Sleep(mb);
				if (mb.awoken)
				{
					CallMessage(mb, "OnDestroy");
				}
				StopCoroutines(mb, null);
				CancelInvokes(mb);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			all.Add(go);
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i].transform.children)
				{
					all.Add(child.gameObject);
				}
			}
			return all;
		}

		// LoadScene's first half: what Destroy left for the end of the frame, then every root not kept by DontDestroyOnLoad.
		internal static void UnloadScene()
		{
			FlushDestroys();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && ReferenceEquals(go.transform.parentTransform, null) && !go.keptOnLoad)
				{
					DestroyObject(go);
				}
			}
			FlushDestroys();
		}

		// LoadScene's second half: the builder runs muted and without Awake/OnEnable, then the active objects get
		// them in creation order (the new scene's, and any component the builder added to a kept object).
		internal static void BuildScene(Action build)
		{
			building = true;
			muted++;
			try
			{
				build();
			}
			finally
			{
				building = false;
				muted--;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					WakeObject(go);
				}
			}
		}
	}
}
