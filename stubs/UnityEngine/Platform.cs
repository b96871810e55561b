// Stand-in for Unity's Screen, Input, Application, Debug, GUILayout, RenderSettings and Physics (the layer matrix only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public enum KeyCode
	{
		Escape = 27,
		Home = 278
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		// True only during the frame after Engine.PressKey.
		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		internal static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame()
		{
			down.Clear();
		}

		internal static void Clear()
		{
			pressed.Clear();
			down.Clear();
		}
	}

	public static class Application
	{
		public static bool isPlaying
		{
			get { return true; }
		}

		// Stand-in helper: set by Quit(), which does not stop the code that calls it.
		public static bool isQuitting;

		public static event Action quitting;

		public static void Quit()
		{
			isQuitting = true;
			Action handlers = quitting;
			if (handlers != null)
			{
				handlers();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Emit("log: " + (message == null ? "Null" : message.ToString()));
		}

		// Nothing is drawn.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class GUILayout
	{
		// Nothing is drawn: there is no screen.
		public static void Label(string text)
		{
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class Physics
	{
		static readonly HashSet<long> ignored = new HashSet<long>();

		// Engine.Trigger honours it.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
			{
				ignored.Add(Pair(layer1, layer2));
			}
			else
			{
				ignored.Remove(Pair(layer1, layer2));
			}
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains(Pair(layer1, layer2));
		}

		internal static void Clear()
		{
			ignored.Clear();
		}

		static long Pair(int a, int b)
		{
			return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
		}
	}
}
