/*
 * Names of Unity tags and layers as string constants. Unity matches tag and layer names by exact
 * text, so each value must equal a tag or layer defined in the project. LayerMask.NameToLayer, for
 * example, returns -1 for an unknown name.
 */
using UnityEngine;
//------------------------------------------------------------

namespace GameDefine
{
	// Tag
	//-----------------------------------------------
	public static class GameTagByName
	{
		public const string UNTAGGED		= "Untagged";
        public const string HERO          = "Hero";
        public const string ENEMY         = "Enemy";
        public const string FLOOR         = "Floor";
        public const string MISC          = "Misc";
        public const string ITEM          = "Item";
        public const string PROP          = "Prop";
        public const string PROJECTILE    = "Projectile";
        public const string TRANSPARENT   = "Transparent";
        public const string NGUI          = "NGUI";
        public const string UI            = "UI";
	}

	// Layer
	//-----------------------------------------------
	public static class GameLayerByName
	{
        public const string UNIT          = "Unit";
        /// <summary>
        /// This has the same text as the TRANSPARENT tag, but here it names a layer.
        /// </summary>
        public const string TRANSPARENT   = "Transparent";     
	}
}
