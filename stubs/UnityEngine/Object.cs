// Stand-in for Unity's Object: a name, Destroy, DontDestroyOnLoad, FindObjectOfType, and == that takes a destroyed object for null.
using System;

namespace UnityEngine
{
	public class Object
	{
		string mName;

		// Set once the object is really destroyed (end of frame, scene unload or Engine.Reset).
		[NonSerialized] internal bool destroyed;

		// Set by Destroy until the end of the frame: such objects get no more Start/Update.
		[NonSerialized] internal bool destroyPending;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return mName;
		}

		internal virtual void SetName(string value)
		{
			mName = value;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object obj)
		{
			Engine.DestroyLater(obj);
		}

		// Keeps the whole root object of a GameObject or component through LoadScene.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (ReferenceEquals(go, null) || go.destroyed)
			{
				return;
			}
			go.transform.root.gameObject.keptOnLoad = true;
		}

		// The first component of that type on an active object, in creation order.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			return null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}
}
