// Stand-in for SuperTilemapEditor's Tilemap component (CreativeSpore.SuperTilemapEditor, not
// available here). Tiles are not drawn; a tilemap keeps its cell size and the grid range its tiles
// cover, set by the prefab: Tilemap{CellSize=0.32,0.32;MinGridX=0;MinGridY=-3;MaxGridX=49;MaxGridY=0}.
using UnityEngine;

namespace CreativeSpore.SuperTilemapEditor
{
    public class Tilemap : MonoBehaviour
    {
        /// <summary>World size of one cell (in the tilemap's own space).</summary>
        public Vector2 CellSize = Vector2.one;

        /// <summary>The lowest and highest cell coordinates holding tiles (inclusive).</summary>
        public int MinGridX;
        public int MinGridY;
        public int MaxGridX;
        public int MaxGridY;

        /// <summary>
        /// The local bounds of the tiles: from (MinGridX, MinGridY) × CellSize to
        /// (MaxGridX + 1, MaxGridY + 1) × CellSize.
        /// </summary>
        public Bounds MapBounds
        {
            get
            {
                Vector3 min = new Vector3(MinGridX * CellSize.x, MinGridY * CellSize.y, 0f);
                Vector3 max = new Vector3((MaxGridX + 1) * CellSize.x, (MaxGridY + 1) * CellSize.y, 0f);
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }
}
