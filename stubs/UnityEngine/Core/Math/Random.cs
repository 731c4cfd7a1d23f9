// Stand-in for UnityEngine's Random (Unity engine is not available here).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		/// <summary>A number in [0, 1].</summary>
		public static float value { get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); } }

		/// <summary>A float in [min, max].</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>An int in [min, max) (min when the range is empty).</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min > max) return max + 1 + s_Rng.Next(min - max);
			return s_Rng.Next(min, max);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
	}
}
