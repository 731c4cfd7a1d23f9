/*
 * Game-wide fixed values: the 720×1280 reference resolution, file extensions, camera and map
 * sizes, the hero spawn point, default hero and enemy table indexes and the inventory size.
 */
namespace GameDefine
{
	public static class Define
	{
		/// <summary>
		/// Unlike the consts below, these two are plain static fields and can be reassigned at run
		/// time.
		/// </summary>
		public static float RESOLUTION_CALC_WIDTH = 720f;

		public static float RESOLUTION_CALC_HEIGHT = 1280f;

		/// <summary>
		/// Both extensions carry their leading dot, so they can be appended straight to a file
		/// name.
		/// </summary>
		public const string BYTES_EXTENSION = ".bytes";

		public const string MAPFILE_EXTENSION = ".floor";

		public const float ADS_DELAY_TIME = 5f;

		public const int RESOLUTION_WIDTH = 720;

		public const int RESOLUTION_HEIGHT = 1280;

		public const float CAMERA_FOV = 1.5f;

		public const int MAP_LOOP_COUNT = 2;

		public const float MAX_MAP_HEIGHT = 2.5f;

		public const float MAX_MAP_WIDTH = 10f;

		public const float HERO_SPAWNPOINT_X = -3f;

		public const float HERO_SPAWNPOINT_Y = -1f;

		public const int DEFAULT_HERO_INDEX = 10101;

		public const int DEFAULT_ENEMY_INDEX = 20101;

		public const float DEFAULT_ANIMATION_SPEED = 10f;

		public const float UNIT_DEADZONE_POSX = -3.5f;

		public const float UNIT_DEADZONE_POSY = -3.25f;

		public const int MAX_INVENSIZE = 5;
	}
}
