// Stand-in for UnityEngine's Time (Unity engine is not available here): the clock runs on the host's
// frames; deltaTime is the frame's time scaled by timeScale, the unscaled values count the frame time.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set
			{
				if (value < 0f) throw new System.ArgumentException("Time.timeScale can't be negative");
				s_TimeScale = value;
			}
		}

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			deltaTime = dt * s_TimeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
		}

		internal static void Reset()
		{
			s_TimeScale = 1f;
			time = deltaTime = realtimeSinceStartup = smoothDeltaTime = 0f;
			frameCount = 0;
		}
	}
}
