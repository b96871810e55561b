// Stand-in for Unity's AddComponentMenu attribute: an editor menu path, kept only so the scripts compile.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
