// Stand-in for Unity's player loop, as the start and the tests drive it: frames, clicks, triggers, keys, messages and the output lines.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		// Every "what changed" line goes here (null: dropped).
		public static Action<string> Output;

		// Other stand-ins clear their static state here.
		public static event Action ResetHooks;

		// Real seconds per frame.
		public static float FrameTime = 1f / 30f;

		internal static int frameCount;
		// Scaled seconds since Reset: what WaitForSeconds and Invoke wait on.
		internal static double time;
		internal static bool inFrame;
		// Output is muted while above 0 (scene building).
		static int muted;

		struct PendingMessage
		{
			public string objectName;
			public string method;
			public object arg;
			public int frame;
		}

		static readonly List<PendingMessage> nextFrameMessages = new List<PendingMessage>();

		public static void Emit(string line)
		{
			if (muted == 0 && Output != null)
			{
				Output(line);
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			behaviours.Clear();
			unstarted.Clear();
			toDestroy.Clear();
			routines.Clear();
			invokes.Clear();
			nextFrameMessages.Clear();
			methodCache.Clear();
			building = false;
			muted = 0;
			inFrame = false;
			frameCount = 0;
			time = 0;
			Time.timeScale = 1f;
			Random.InitState(0);
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Application.isQuitting = false;
			Physics.Clear();
			RenderSettings.fog = false;
			Screen.width = 640;
			Screen.height = 1136;
			Resources.Clear();
			SceneManager.Reset();
			Action hooks = ResetHooks;
			if (hooks != null)
			{
				hooks();
			}
		}

		// One frame: Start of new behaviours, messages sent for this frame, Update, Invokes, coroutines,
		// LateUpdate, OnGUI, deferred Destroy, then a LoadScene asked for during the frame.
		public static void Frame()
		{
			if (inFrame)
			{
				throw new InvalidOperationException("Engine.Frame() called during a frame");
			}
			inFrame = true;
			try
			{
				frameCount++;
				time += Time.deltaTime;
				Input.BeginFrame();
				RunStarts();
				DeliverMessages();
				CallEach("Update");
				RunInvokes();
				RunCoroutines();
				CallEach("LateUpdate");
				CallEach("OnGUI");
				FlushDestroys();
			}
			finally
			{
				inFrame = false;
				Input.EndFrame();
			}
			SceneManager.LoadPending();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 0.0001);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		// NGUI's touch: OnClick to every behaviour of the first object of that name that is active and has an enabled collider.
		public static bool Click(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.name != name || !go.activeInHierarchy || !HasEnabledCollider(go))
				{
					continue;
				}
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					if (!mb.destroyed)
					{
						CallMessage(mb, "OnClick");
					}
				}
				return true;
			}
			return false;
		}

		// Physics: target's behaviours (enabled or not) get OnTriggerEnter(other), then OnTriggerStay(other).
		// Nothing happens unless both sides are active with an enabled collider and their layers may collide.
		public static bool Trigger(GameObject target, Collider other)
		{
			if (ReferenceEquals(target, null) || !target.activeInHierarchy || !HasEnabledCollider(target))
			{
				return false;
			}
			if (other == null || !other.enabled || !other.gameObject.activeInHierarchy)
			{
				return false;
			}
			if (Physics.GetIgnoreLayerCollision(target.layer, other.gameObject.layer))
			{
				return false;
			}
			MonoBehaviour[] targets = target.GetComponents<MonoBehaviour>();
			foreach (string message in new string[] { "OnTriggerEnter", "OnTriggerStay" })
			{
				foreach (MonoBehaviour mb in targets)
				{
					if (!mb.destroyed && target.activeInHierarchy)
					{
						CallMessage(mb, message, other);
					}
				}
			}
			return true;
		}

		// Input.GetKeyDown(key) is true during the next Frame() only.
		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					CallMessage(mb, "OnApplicationPause", paused);
				}
			}
		}

		// Active or not, scene or DontDestroyOnLoad.
		public static GameObject FindAny(string name)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		// A copy, in creation order.
		public static List<GameObject> AllObjects
		{
			get
			{
				List<GameObject> all = new List<GameObject>();
				foreach (GameObject go in objects)
				{
					if (!go.destroyed)
					{
						all.Add(go);
					}
				}
				return all;
			}
		}

		// Calls method (any visibility; one parameter when arg is given, else none) on every component of go that has it.
		// A string arg is converted to the parameter's type. An IEnumerator result is started as a coroutine.
		public static bool SendMessage(GameObject go, string method, object arg)
		{
			if (ReferenceEquals(go, null) || go.destroyed)
			{
				return false;
			}
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed)
				{
					continue;
				}
				System.Reflection.MethodInfo m = FindMethod(c.GetType(), method, arg == null ? 0 : 1, arg == null ? null : arg.GetType());
				if (m == null)
				{
					continue;
				}
				found = true;
				object[] args = new object[0];
				if (arg != null)
				{
					try
					{
						args = new object[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) };
					}
					catch (Exception e)
					{
						Report(e, c.GetType().Name, method);
						continue;
					}
				}
				CallMethod(c, m, args);
			}
			return found;
		}

		// Delivered at the start of the next frame to the active object of that name (the SDK's way of answering).
		public static void SendMessageNextFrame(string objectName, string method, object arg)
		{
			PendingMessage p = new PendingMessage();
			p.objectName = objectName;
			p.method = method;
			p.arg = arg;
			p.frame = frameCount;
			nextFrameMessages.Add(p);
		}

		static void DeliverMessages()
		{
			List<PendingMessage> due = nextFrameMessages.FindAll(p => p.frame < frameCount);
			nextFrameMessages.RemoveAll(p => p.frame < frameCount);
			foreach (PendingMessage p in due)
			{
				GameObject go = GameObject.Find(p.objectName);
				if (ReferenceEquals(go, null))
				{
					Emit("error: SendMessage: object " + p.objectName + " not found (in " + p.objectName + "." + p.method + ")");
				}
				else if (!SendMessage(go, p.method, p.arg))
				{
					Emit("error: SendMessage " + p.method + " has no receiver (in " + p.objectName + "." + p.method + ")");
				}
			}
		}

		static bool HasEnabledCollider(GameObject go)
		{
			foreach (Collider c in go.GetComponents<Collider>())
			{
				if (c.enabled)
				{
					return true;
				}
			}
			return false;
		}

		static object ConvertArg(object arg, Type type)
		{
			if (type.IsInstanceOfType(arg) || !(arg is string))
			{
				return arg;
			}
			string s = (string)arg;
			if (type.IsEnum)
			{
				return Enum.Parse(type, s, true);
			}
			return Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
