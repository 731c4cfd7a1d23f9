// Stand-in for UnityEngine's Screen (Unity engine is not available here): a 720x1280 portrait screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;

		internal static void Reset()
		{
			width = 720;
			height = 1280;
		}
	}
}
