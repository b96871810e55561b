// Stand-in for Unity's SceneManagement: scenes are built in code by builders the start registers per build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0
	}

	public struct Scene
	{
		readonly int index;

		internal Scene(int index)
		{
			this.index = index;
		}

		public int buildIndex
		{
			get { return index; }
		}
	}

	public static class SceneManager
	{
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static int active = -1;
		static int pending = -1;

		// Raised after the new scene's Awake/OnEnable, before its Start.
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// Stand-in helper: the code that builds scene buildIndex.
		public static void Register(int buildIndex, Action build)
		{
			builders[buildIndex] = build;
		}

		// During a frame the load happens at the end of it; otherwise at once.
		public static void LoadScene(int sceneBuildIndex)
		{
			if (Engine.inFrame)
			{
				pending = sceneBuildIndex;
			}
			else
			{
				Load(sceneBuildIndex);
			}
		}

		public static Scene GetActiveScene()
		{
			return new Scene(active);
		}

		internal static void LoadPending()
		{
			if (pending >= 0)
			{
				int index = pending;
				pending = -1;
				Load(index);
			}
		}

		internal static void Reset()
		{
			builders.Clear();
			active = -1;
			pending = -1;
			sceneLoaded = null;
		}

		// Destroys what is not DontDestroyOnLoad, builds the scene, wakes it, raises sceneLoaded, says so.
		static void Load(int index)
		{
			Action build;
			if (!builders.TryGetValue(index, out build))
			{
				Engine.Emit("error: Scene with build index " + index + " couldn't be loaded: no builder (in SceneManager.LoadScene)");
				return;
			}
			Engine.UnloadScene();
			active = index;
			Engine.BuildScene(build);
			Action<Scene, LoadSceneMode> handlers = sceneLoaded;
			if (handlers != null)
			{
				foreach (Delegate d in handlers.GetInvocationList())
				{
					try
					{
						((Action<Scene, LoadSceneMode>)d)(new Scene(index), LoadSceneMode.Single);
					}
					catch (Exception e)
					{
						Engine.Report(e, d.Method.DeclaringType.Name, d.Method.Name);
					}
				}
			}
			Engine.Emit("scene " + index + " loaded");
		}
	}
}
