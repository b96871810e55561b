// Stand-in for Unity's GameObject: name, tag, layer, active flag, components, and the Find lookups over active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;

		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		// On a root object: it survives LoadScene (DontDestroyOnLoad).
		[NonSerialized] internal bool keptOnLoad;
		[NonSerialized] bool active = true;
		[NonSerialized] Transform mTransform;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.owner = this;
			components.Add(mTransform);
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
				{
					return false;
				}
				for (Transform t = mTransform; !ReferenceEquals(t, null); t = t.parentTransform)
				{
					if (!t.owner.active)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			active = value;
			Engine.Emit((value ? "shown " : "hidden ") + name);
			Engine.HierarchyChanged(this, wasActive);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		// Matches base types; null (not an exception) when there is none.
		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		// This object and its children, depth first; inactive objects are skipped.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				CollectInChildren(found);
			}
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found)
		{
			found.AddRange(GetComponents<T>());
			foreach (Transform child in mTransform.children)
			{
				if (child.owner.active)
				{
					child.owner.CollectInChildren(found);
				}
			}
		}

		/// <summary>
		/// A name containing a slash is compared whole in this stub, whereas Unity's
		/// GameObject.Find reads it as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined just matches nothing here, giving null (and an empty array
		/// from FindGameObjectsWithTag below), unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}
}
