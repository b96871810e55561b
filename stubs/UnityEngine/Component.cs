// Stand-in for Unity's Component and Behaviour: the owning GameObject, its name and tag, GetComponent, and the enabled flag.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return ReferenceEquals(owner, null) ? null : owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		// A component's name is its GameObject's (asset placeholders without one keep their own).
		internal override string GetName()
		{
			return ReferenceEquals(owner, null) ? base.GetName() : owner.name;
		}

		internal override void SetName(string value)
		{
			if (ReferenceEquals(owner, null))
			{
				base.SetName(value);
			}
			else
			{
				owner.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] bool mEnabled = true;

		// On a MonoBehaviour this runs OnEnable/OnDisable; Update stops, coroutines go on.
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (!ReferenceEquals(mb, null))
				{
					Engine.EnabledChanged(mb);
				}
			}
		}
	}
}
