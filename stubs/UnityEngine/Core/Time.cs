// Stand-in for UnityEngine's Time (Unity engine is not available here): the clock runs on the host's
// frames; deltaTime is the frame's time scaled by timeScale, the unscaled values count the frame time.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static float fixedTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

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
			unscaledDeltaTime = dt;
			deltaTime = dt * s_TimeScale;
			time += deltaTime;
			fixedTime = time;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
		}

		internal static void LevelLoaded()
		{
			timeSinceLevelLoad = 0f;
		}

		internal static void Reset()
		{
			s_TimeScale = 1f;
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = smoothDeltaTime = timeSinceLevelLoad = fixedTime = 0f;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
			maximumDeltaTime = 0.3333333f;
		}
	}
}
