// Stand-in for SuperTilemapEditor's TilemapGroup component (CreativeSpore.SuperTilemapEditor, not
// available here): the Tilemap components on its children, found when it wakes or when first asked.
using System.Collections.Generic;
using UnityEngine;

namespace CreativeSpore.SuperTilemapEditor
{
    public class TilemapGroup : MonoBehaviour
    {
        List<Tilemap> m_tilemaps;

        /// <summary>The child tilemaps, in hierarchy order.</summary>
        public List<Tilemap> Tilemaps
        {
            get
            {
                if (m_tilemaps == null || m_tilemaps.Count == 0)
                    Refresh();
                return m_tilemaps;
            }
        }

        void Awake()
        {
            Refresh();
        }

        void OnTransformChildrenChanged()
        {
            Refresh();
        }

        public void Refresh()
        {
            m_tilemaps = new List<Tilemap>(GetComponentsInChildren<Tilemap>(true));
        }
    }
}
