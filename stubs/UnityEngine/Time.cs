// Stand-in for Unity's Time: scaled frame time (timeScale 0.0001 is the game's pause) and the frame counter.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime
		{
			get { return Engine.FrameTime * timeScale; }
		}

		public static int frameCount
		{
			get { return Engine.frameCount; }
		}
	}
}
