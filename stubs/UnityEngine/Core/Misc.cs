// Stand-in for UnityEngine's LayerMask and Handheld (Unity engine is not available here). The layer
// table is the project's: 0 Default, 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI, 8 Unit,
// 9 Transparent, 10 Floor, 11 Prop, 12 Enemy, 13 Item, 14 Projectile, 15 Misc.

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_Names = BuildNames();

		static string[] BuildNames()
		{
			string[] names = new string[32];
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			names[8] = "Unit";
			names[9] = "Transparent";
			names[10] = "Floor";
			names[11] = "Prop";
			names[12] = "Enemy";
			names[13] = "Item";
			names[14] = "Projectile";
			names[15] = "Misc";
			return names;
		}

		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		/// <summary>The layer's index, or -1 for a name the project does not define.</summary>
		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(s_Names, layerName);
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}
	}

	public static class Handheld
	{
		/// <summary>Stand-in only: how many times Vibrate was called since Player.Reset (nothing shakes here).</summary>
		public static int VibrateCount { get; internal set; }

		public static void Vibrate()
		{
			VibrateCount++;
		}
	}
}
