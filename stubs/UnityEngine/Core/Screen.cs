// Stand-in for UnityEngine's Screen (Unity engine is not available here): a 720x1280 portrait screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void Reset()
		{
			width = 720;
			height = 1280;
			fullScreen = true;
		}
	}
}
