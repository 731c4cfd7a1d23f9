/*
 * Holds a tile map's editor settings and the objects spawned into it. MapSet is the load entry
 * point: it copies the x extents and update position from the map info, then spawns tiles, props,
 * enemies and misc objects through ObjectManager. Each spawned object is parented to this
 * transform, placed at its stored local position and appended to the matching list. Update also
 * runs in the editor and rebuilds MapBounds from the grid limits and cell size every frame.
 * CalcTileSize instead recomputes MinPosX and MaxPosX from the tiles already in TileList.
 */
namespace GameTools.TileEditor
{
    using System.Collections.Generic;
    using UnityEngine;
    
	/// <summary>
	/// Allows one Tilemap per GameObject. ExecuteInEditMode makes Update run while scenes are
	/// edited, so the bounds stay current in the editor.
	/// </summary>
	[DisallowMultipleComponent]
    [ExecuteInEditMode]
	public class Tilemap : cObjectBase
    {
        public float InnerPadding;

        [SerializeField]
		int m_sortingLayer;
        
        [SerializeField]
		/// <summary>
		/// Sorting number within the layer
		/// </summary>
		int m_orderInLayer;
        
        [SerializeField]
        string m_sortingLayerName = "Default";
        
        [SerializeField]
        bool m_isVisible = true; 
              

        [SerializeField]
        Vector2 m_cellSize = new Vector2(.2f, .2f);

        /// <summary>
        /// This serialized starting value is replaced by the first RecalculateMapBounds call, which
        /// rebuilds the bounds from the grid limits.
        /// </summary>
        [SerializeField]
        Bounds m_mapBounds = new Bounds(new Vector2(-33f, 22f), new Vector2(0f, 79f));

        [SerializeField]
        bool m_allowPaintingOutOfBounds = true;

        [SerializeField]
        [Tooltip("Set to false when painting on big maps to improve performance.")]
        bool m_enableUndoWhilePainting = true;

        [SerializeField]
        Material m_material;

        [SerializeField]
        Color m_tintColor;

        [SerializeField]
        bool m_pixelSnap;

        [SerializeField]
        bool m_autoShrink;

        [SerializeField]
        bool m_isTrigger;

        [SerializeField]
        PhysicMaterial m_physicMaterial;

        [SerializeField]
        PhysicsMaterial2D m_physicMaterial2D;

        [SerializeField]
        Vector2 m_parallaxFactor = Vector2.one;

        /// <summary>
        /// Grid limits are in cell units. Minimums are kept at or below 0 and maximums at or above
        /// 0, so the grid always contains cell (0,0).
        /// </summary>
        [SerializeField]
        int m_minGridX;

        [SerializeField]
        int m_minGridY;

        [SerializeField]
        int m_maxGridX;

        [SerializeField]
        int m_maxGridY;

        bool m_markForUpdateMesh = false;

        /// <summary>
        /// Tile Info
        /// </summary>
        public List<cObjectTile> TileList = new List<cObjectTile>(15);
        /// <summary>
        /// These lists are filled by the Set methods below. Each call appends, and nothing in this
        /// class clears them.
        /// </summary>
        public List<cUnitEnemy> EnemiesList = new List<cUnitEnemy>();
        public List<cProps> PropList = new List<cProps>(15);
        public List<cMisc> MiscList = new List<cMisc>(15);
        

        #region Gizmos

        public bool ShowGrid = true;

        public float ColliderDepth = 0.1f;
        public bool ShowColliderNormals = true;

        #endregion

        #region Properties
        public Color TintColor
        {
            get { return m_tintColor; }
            set { m_tintColor = value; }
        }

        public bool IsTrigger
        {
            get { return m_isTrigger; }
            set { m_isTrigger = value; }
        }

        public PhysicMaterial PhysicMaterial
        {
            get { return m_physicMaterial; }
            set { m_physicMaterial = value; }
        }

        public PhysicsMaterial2D PhysicMaterial2D
        {
            get { return m_physicMaterial2D; }
            set { m_physicMaterial2D = value; }
        }

        public Vector2 CellSize
        {
            get { return m_cellSize; }
            set { m_cellSize = value; }
        }

        /// <summary>
        /// Read-only to callers. It changes only through RecalculateMapBounds.
        /// </summary>
        public Bounds MapBounds
        {
            get { return m_mapBounds; }
        }

        public bool AllowPaintingOutOfBounds
        {
            get { return m_allowPaintingOutOfBounds; }
            set { m_allowPaintingOutOfBounds = value; }
        }

        public bool AutoShrink
        {
            get { return m_autoShrink; }
            set { m_autoShrink = value; }
        }

        public bool EnableUndoWhilePainting
        {
            get { return m_enableUndoWhilePainting; }
            set { m_enableUndoWhilePainting = value; }
        }

        public int MinGridX
        {
            get { return m_minGridX; }
            // Values are clamped to at most 0: setting 3 stores 0, while -5 stays -5. The Max
            // setters clamp the other way.
            set { m_minGridX = Mathf.Min(0, value); }
        }

        public int MinGridY
        {
            get { return m_minGridY; }
            set { m_minGridY = Mathf.Min(0, value); }
        }

        public int MaxGridX
        {
            get { return m_maxGridX; }
            set { m_maxGridX = Mathf.Max(0, value); }
        }

        public int MaxGridY
        {
            get { return m_maxGridY; }
            set { m_maxGridY = Mathf.Max(0, value); }
        }

        /// <summary>
        /// The count is inclusive: min -2 and max 3 give 6 cells.
        /// </summary>
        public int GridWidth { get { return m_maxGridX - m_minGridX + 1; } }

        public int GridHeight { get { return m_maxGridY - m_minGridY + 1; } }
        #endregion

        /// <summary>
        /// Set only from the loaded map info in MapSet.
        /// </summary>
        public float UpdatePosX = 0.0f;
        public float MinPosX = 0.0f;
        public float MaxPosX = 0.0f;


        #region Overrides
        protected void Update ()
        {
            RecalculateMapBounds();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Example with min -2, max 3 and cell 0.2: min becomes -0.4 and max 0.6. Encapsulating
        /// min, min+cell, max and max+cell gives an x span of -0.4 to 0.8, which is 6 cells of 0.2,
        /// including the far edge of the last cell.
        /// </summary>
        public void RecalculateMapBounds() {
            m_minGridX = Mathf.Min(m_minGridX, 0);
            m_minGridY = Mathf.Min(m_minGridY, 0);
            m_maxGridX = Mathf.Max(m_maxGridX, 0);
            m_maxGridY = Mathf.Max(m_maxGridY, 0);

            Vector2 min = Vector2.Scale(new Vector2(m_minGridX, m_minGridY), CellSize);
            Vector2 max = Vector2.Scale(new Vector2(m_maxGridX, m_maxGridY), CellSize);

            // The size is captured before the rebuild so the old and new extents can be compared
            // afterwards.
            Vector3 overallSize = m_mapBounds.size;
            // Collapses the bounds to a zero-size box at the origin before encapsulating, so no
            // stale extent survives.
            m_mapBounds.min = m_mapBounds.max = Vector2.zero;
            m_mapBounds.Encapsulate(min);
            m_mapBounds.Encapsulate(min + CellSize);
            m_mapBounds.Encapsulate(max);
            m_mapBounds.Encapsulate(max + CellSize);

            if (overallSize != m_mapBounds.size) {
            }
        }

        public void CalcTileSize()
        {
            cObjectTile Lefttile = null;
            cObjectTile Righttile = null;

            // Both limits start at 0, so MinPosX never rises above 0 and MaxPosX never falls below
            // 0. An empty list leaves both at 0.
            MinPosX = 0.0f;
            MaxPosX = 0.0f;
            for (int i = 0; i < TileList.Count; ++i)
            {
                if (MinPosX > TileList[i].transform.position.x)
                {
                    MinPosX = TileList[i].transform.position.x;
                    Lefttile = TileList[i];
                }

                // This is the tile's right edge: x plus box width times x scale. A tile at x=2
                // with box width 1.5 and scale 2 reaches 5.
                float MaxPos = TileList[i].transform.position.x + TileList[i].GetBoxSize().x * TileList[i].transform.localScale.x;

                if (MaxPosX < MaxPos)
                {
                    MaxPosX = MaxPos;
                    Righttile = TileList[i];
                }
            }


        }


        // 맵설정하기
        public void MapSet ( CMapBinaryInfo info )
        {
            // These extents and UpdatePosX come straight from the stored map data. The four Set
            // calls then spawn the content.
            MinPosX = info.MinPositionX;
            MaxPosX = info.MaxPositionX;
            UpdatePosX = info.UpdatePosX;

            // 타일 설정
            TileSet(info.TileList);

            // 장애물 설정
            PropsSet(info.PropList);

            // 적설정
            EnemySet(info.EnemyList);

            // 기타설정
            MiscSet(info.MiscList);
        }

        // 타일 설정
        public void TileSet(FMapBinaryInfo Binary)
        {
            // Overwrites any extents set earlier with this binary's own values. Null Tiles leaves
            // the tile list unchanged.
            MinPosX = Binary.MinPositionX;
            MaxPosX = Binary.MaxPositionX;

            if (Binary.Tiles != null)
                TileSet(new List<FTileBinaryInfo>(Binary.Tiles));
        }

        // 타일 설정
        public void TileSet(List<FTileBinaryInfo> Binarys)
        {
            for (int i = 0; i < Binarys.Count; ++i)
            {
                var tile = ObjectManager.SpawnObject<cObjectTile>("Tile");
                // Parenting comes first so Pos is read relative to this map. localPosition is set
                // after SetInfo, so the stored Pos is the final position whatever SetInfo does.
                tile.transform.parent = transform;
                tile.SetInfo(Binarys[i]);
                tile.transform.localPosition = Binarys[i].Pos;

                TileList.Add(tile);
            }
        }

        // 장애물 설정
        public void PropsSet(List<FPropBinaryInfo> Binarys)
        {
            for (int i = 0; i < Binarys.Count; ++i)
            {
                var Prop = ObjectManager.SpawnObject<cProps>("Prop");
                Prop.transform.parent = transform;
                Prop.SetInfo(Binarys[i]);
                Prop.transform.localPosition = Binarys[i].Pos;

                PropList.Add(Prop);
            }
        }

        // 적 설정
        public void EnemySet(List<FEnemyBinaryInfo> Binarys)
        {
            for (int i = 0; i < Binarys.Count; ++i)
            {
                var Enemy = ObjectManager.SpawnObject<cUnitEnemy>("Enemy");
                Enemy.transform.parent = transform;
                // Enemies receive only their EnemyIndex, not the whole record, and are placed at
                // Pos afterwards.
                Enemy.SetInfo(Binarys[i].EnemyIndex);
                Enemy.transform.localPosition = Binarys[i].Pos;

                EnemiesList.Add(Enemy);
            }
        }

        // 기타 설정
        public void MiscSet(List<FMiscBinaryInfo> Binarys)
        {
            for (int i = 0; i < Binarys.Count; ++i)
            {
                var Misc = ObjectManager.SpawnObject<cMisc>("Misc");
                Misc.transform.parent = transform;
                Misc.SetInfo(Binarys[i]);
                Misc.transform.localPosition = Binarys[i].Pos;

                MiscList.Add(Misc);
            }
        }
		#endregion

       
    }
}
