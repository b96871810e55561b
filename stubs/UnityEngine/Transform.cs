// Stand-in for Unity's Transform: parent and children, positions (parents add their position; rotation and scale are not inherited), LookAt, Translate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position; }
		}

		// The same value as localRotation: rotations of parents are not combined.
		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// Internal here, whereas Unity's Transform.root is public.
		/// </summary>
		internal Transform root
		{
			get
			{
				Transform t = this;
				while (!ReferenceEquals(t.parentTransform, null))
				{
					t = t.parentTransform;
				}
				return t;
			}
		}

		// Keeps the world position, as Unity does.
		public void SetParent(Transform newParent)
		{
			if (ReferenceEquals(newParent, parentTransform))
			{
				return;
			}
			for (Transform t = newParent; !ReferenceEquals(t, null); t = t.parentTransform)
			{
				if (ReferenceEquals(t, this))
				{
					throw new InvalidOperationException("Transform " + name + " can't be its own ancestor");
				}
			}
			Vector3 world = position;
			bool wasActive = owner.activeInHierarchy;
			if (!ReferenceEquals(parentTransform, null))
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (!ReferenceEquals(newParent, null))
			{
				newParent.children.Add(this);
			}
			position = world;
			Engine.HierarchyChanged(owner, wasActive);
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count)
			{
				throw new ArgumentOutOfRangeException("index", "Transform child out of bounds: " + name + " has " + children.Count + " children, asked for " + index);
			}
			return children[index];
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.x != 0 || d.y != 0 || d.z != 0)
			{
				rotation = Quaternion.Look(d);
			}
		}

		/// <summary>
		/// relativeTo is ignored and the move is always along world axes, which matches Unity only
		/// for Space.World; this enum has no Space.Self.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + translation;
		}
	}
}
