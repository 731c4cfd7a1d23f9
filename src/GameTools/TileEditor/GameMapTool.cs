/*
 * Edit-mode tool that saves the objects in a Tilemap to a binary file and loads them back. The
 * save writes four sections in this order: tiles, enemies, props, misc. Each section is a count
 * followed by fixed-order records built from BitConverter bytes. Loading reads the file through
 * DsParser and hands it to LoaderBinaryHelper section by section, then rebuilds each object group
 * in the Tilemap. Awake initializes the managers the tool needs and fills in the Tilemap and
 * parser when the inspector leaves them unset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameParser;

namespace GameTools.TileEditor
{
    // Tile Data 구조체
    public struct FTileInfo
    {
        public string StrName;
        public float PosX;
        public float PosY;
        public int Type;

        public FTileInfo(string InName, float InPosX, float InPosY, int InType)
        {
            StrName = InName;
            PosX = InPosX;
            PosY = InPosY;
            Type = InType;
        }
    }

    // Tile Save & Load Class
    [ExecuteInEditMode]
    public class GameMapTool : MonoBehaviour
    {
        /// <summary>
        /// Selects the sector subfolder; MAX means no subfolder is added.
        /// </summary>
        public eMapSector sectorID = eMapSector.Sector1;
        public Tilemap pTilemap;
        public GameParser.DsParser Parser;
        /// <summary>
        /// Forms the file name "&lt;index&gt;_tile"; negative values are rejected by both save and
        /// load.
        /// </summary>
        public int iMapIndex = 0;

        const string FolderPath = "Tile";
        /// <summary>
        /// Reusable buffer that FindComponent fills with enemies during both save and load.
        /// </summary>
        private List<cUnitEnemy> EnemyList = new List<cUnitEnemy>();

        void Awake()
        {
            GameManager.Instance.Initialize();
            // Running speed is set to 0 so the managed scene stays still while the tool edits it.
            GameManager.Instance.SetUpdateRunningSpeed(0.0f);

            ResourcesHelper.Initialize();

            TableManager.Initialize();

            if (pTilemap == null)
            {
                pTilemap = ObjectManager.LoadBaseObject<Tilemap>("MapTile");
            }

            if (Parser == null)
            {
                Parser = GetComponent<DsParser>();
            }
        }

        void Start()
        {
            TableManager.StartUp();
        }

        public void RequestMapSave()
        {
            // Only negative indices are rejected; 0 is a valid map index.
            if (iMapIndex < 0)
            {
                Debug.LogWarning("iMapIndex:0");
                return;
            }
            if (pTilemap == null)
            {
                Debug.LogWarning("Tilemap:nullptr");
                return;
            }

            // Absolute path under the project's Resources folder. Sector1 with index 3 gives
            // .../Resources/TextAsset/Tile/Sector1/3_tile plus BYTES_EXTENSION.
            string RootPath = Application.dataPath + "/Resources/TextAsset/" + FolderPath;
            GetSectorPath(ref RootPath);

            if (!Directory.Exists(RootPath))
            {
                Directory.CreateDirectory(RootPath);
            }

            _SaveTile(RootPath);
        }

		public void _SaveTile(string rootPath)
		{
			// Tile Save......//
			string SavePath = string.Format("{0}/{1}_tile", rootPath, iMapIndex.ToString());
			SavePath += GameDefine.Define.BYTES_EXTENSION;

			// TileList and the Min/Max X bounds are refreshed first, because both the count check
			// and the header depend on them.
			pTilemap.FindComponent<cObjectTile>(pTilemap.TileList);
			pTilemap.CalcTileSize();
			// A map with no tiles deletes any existing file instead of writing one, so enemies,
			// props and misc are not saved either.
			if (pTilemap.TileList.Count > 0)
			{
				// FileMode.Create truncates an existing file. The section order below must match
				// the order the loader reads.
				FileStream fiStream = new FileStream(SavePath, FileMode.Create);
				BinaryWriter binStream = new BinaryWriter(fiStream, Encoding.UTF8);
				_WriteTileBinary(binStream);
                _writeEnemyBinary(binStream);
                _writePropsBinary(binStream);
				_writeMiscBinary(binStream);
				fiStream.Close();
				binStream.Close();
			}
			else
			{
				FileInfo FilePath = new FileInfo(SavePath);
				if (FilePath.Exists)
				{
					FilePath.Delete();
					Debug.Log(SavePath + " Delete");
				}
			}
		}

        // Tile Binary Save
		public void _WriteTileBinary(BinaryWriter writer)
		{
			// Write TileCount
			writer.Write(System.BitConverter.GetBytes(pTilemap.TileList.Count));
			// The header is the tile count (4-byte int), then MinPosX and MaxPosX, each at the
			// byte size of its type.
			writer.Write(System.BitConverter.GetBytes(pTilemap.MinPosX));
			writer.Write(System.BitConverter.GetBytes(pTilemap.MaxPosX));

			for (int i = 0; i < pTilemap.TileList.Count; ++i)
			{
				cObjectTile Tile = pTilemap.TileList[i];
                Tile.Reset();

				SpriteRenderer TileRenderer = Tile.BaseRenderer;
				Sprite TileSprite = (TileRenderer != null) ? TileRenderer.sprite : null;

				// A missing renderer or sprite is written as "none"; a missing renderer also
				// writes false, false and 0.
				string TileSpriteName = (TileSprite != null) ? TileSprite.name : "none";
				// Write(byte[]) adds no length prefix, so the string's bytes are laid out however
				// StringToBytes encodes them.
				writer.Write(GameHelper.ConvertGeneric.StringToBytes(TileSpriteName));
				writer.Write(System.BitConverter.GetBytes((TileRenderer != null) ? TileRenderer.flipX : false));
				writer.Write(System.BitConverter.GetBytes((TileRenderer != null) ? TileRenderer.flipY : false));
                writer.Write(System.BitConverter.GetBytes((TileRenderer != null) ? TileRenderer.sortingOrder : 0));

				Vector3 tilePos = Tile.transform.localPosition;				
				Vector3 tileRotation = Tile.transform.localEulerAngles;
				Vector3 tileScale = Tile.transform.localScale;
				writer.Write(System.BitConverter.GetBytes(tilePos.x));
				writer.Write(System.BitConverter.GetBytes(tilePos.y));

                // Only the z rotation and the x and y values of position and scale are stored.
                writer.Write(System.BitConverter.GetBytes(tileRotation.z));

                writer.Write(System.BitConverter.GetBytes(tileScale.x));
                writer.Write(System.BitConverter.GetBytes(tileScale.y));
                writer.Write(System.BitConverter.GetBytes((int)Tile.TileID));
			}

			Debug.Log("Success Tile : " + pTilemap.TileList.Count);
		}

        /// <summary>
        /// Each prop record is ActorIndex, sortingOrder, x, y, rotation z, scale x and scale y;
        /// this section follows the enemies in the file.
        /// </summary>
        public void _writePropsBinary(BinaryWriter writer)
        {
            pTilemap.FindComponent<cProps>(pTilemap.PropList);

            writer.Write(System.BitConverter.GetBytes(pTilemap.PropList.Count));

            for (int i = 0; i < pTilemap.PropList.Count; ++i)
            {
                cProps Object = pTilemap.PropList[i];
                Object.Reset();
                
                writer.Write(System.BitConverter.GetBytes(Object.ActorIndex));
                writer.Write(System.BitConverter.GetBytes((Object.BaseRenderer != null) ? Object.BaseRenderer.sortingOrder : 0));

                Vector3 ObjectPosition = Object.transform.localPosition;
                Vector3 ObjectRotation = Object.transform.localEulerAngles;
                Vector3 ObjectScale = Object.transform.localScale;

                writer.Write(System.BitConverter.GetBytes(ObjectPosition.x));
                writer.Write(System.BitConverter.GetBytes(ObjectPosition.y));

                writer.Write(System.BitConverter.GetBytes(ObjectRotation.z));

                writer.Write(System.BitConverter.GetBytes(ObjectScale.x));
                writer.Write(System.BitConverter.GetBytes(ObjectScale.y));
            }

            UnityEngine.Debug.Log("Success Prop : " + pTilemap.PropList.Count);
        }

        /// <summary>
        /// Each enemy record is ActorIndex, x and y only; this section comes right after the tiles.
        /// </summary>
        public void _writeEnemyBinary(BinaryWriter writer)
        {
            pTilemap.FindComponent<cUnitEnemy>(EnemyList);

            writer.Write(System.BitConverter.GetBytes(EnemyList.Count));

            for (int i = 0; i < EnemyList.Count; ++i)
            {
                cUnitEnemy Unit = EnemyList[i];
                Unit.Reset();

                Vector3 ObjectPosition = Unit.transform.localPosition;
                writer.Write(System.BitConverter.GetBytes(Unit.ActorIndex));
                writer.Write(System.BitConverter.GetBytes(ObjectPosition.x));
                writer.Write(System.BitConverter.GetBytes(ObjectPosition.y));
            }

            UnityEngine.Debug.Log("Success Enemy : " + EnemyList.Count);
        }

        /// <summary>
        /// Each misc record follows the tile layout (sprite name, flips, order, position, rotation,
        /// scale), then adds ActorIndex, MiscType as int, four bool flags and MovementSpeed.
        /// </summary>
        public void _writeMiscBinary(BinaryWriter writer)
        {
            pTilemap.FindComponent<cMisc>(pTilemap.MiscList);

            writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList.Count));

            for (int i = 0; i < pTilemap.MiscList.Count; ++i)
            {
                // The renderer is looked up on each object and may be null, in which case the
                // default values are written.
                SpriteRenderer rdnObject = pTilemap.MiscList[i].GetComponent<SpriteRenderer>();
                string ObjectSpriteName = (rdnObject != null && rdnObject.sprite != null) ? rdnObject.sprite.name : "none";
                writer.Write(GameHelper.ConvertGeneric.StringToBytes(ObjectSpriteName));
                writer.Write(System.BitConverter.GetBytes(rdnObject != null ? rdnObject.flipX : false));
                writer.Write(System.BitConverter.GetBytes(rdnObject != null ? rdnObject.flipY : false));
                writer.Write(System.BitConverter.GetBytes(rdnObject != null ? rdnObject.sortingOrder : 0));

                Vector3 ObjectPosition = pTilemap.MiscList[i].transform.localPosition;
                Vector3 ObjectRotation = pTilemap.MiscList[i].transform.localEulerAngles;
                Vector3 ObjectScale = pTilemap.MiscList[i].transform.localScale;

                writer.Write(System.BitConverter.GetBytes(ObjectPosition.x));
                writer.Write(System.BitConverter.GetBytes(ObjectPosition.y));

                writer.Write(System.BitConverter.GetBytes(ObjectRotation.z));

                writer.Write(System.BitConverter.GetBytes(ObjectScale.x));
                writer.Write(System.BitConverter.GetBytes(ObjectScale.y));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].ActorIndex));
                writer.Write(System.BitConverter.GetBytes((int)pTilemap.MiscList[i].MiscType));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].bRot));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].bRevolve));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].bMovementUpDown));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].bMovementLeftRight));
                writer.Write(System.BitConverter.GetBytes(pTilemap.MiscList[i].MovementSpeed));
            }

            UnityEngine.Debug.Log("Success Misc : " + pTilemap.MiscList.Count);
        }

        public void RequestMapLoad()
        {
            if (iMapIndex < 0)
            {
                Debug.LogWarning("iMapIndex_ null");
                return;
            }

            // The current map is cleared before loading so objects from the old map do not stay
            // behind.
            MapSetHelper.ResetMap();

            // Command -> Tile Local Data -> LoadMap
            LoadMap();
        }

        public void GetSectorPath(ref string path)
        {
            if(sectorID != eMapSector.MAX)
            {
                path += "/" + sectorID.ToString();
            }
        }

        public void LoadMap()
        {
            // This relative path omits the Resources/TextAsset prefix and the extension that the
            // save path includes; it is passed to CParserBinaryLoader as is.
            string RootPath = FolderPath;
            GetSectorPath(ref RootPath);

            // This local variable hides the Parser field and is fetched from this GameObject on
            // every call.
            DsParser Parser = GetComponent<DsParser>();
            DSFile ds = Parser.LoadBinaryTextAsset(new CParserBinaryLoader(string.Format("{0}/{1}_tile", RootPath, iMapIndex.ToString())));
            LoadedLevel(ds);
        }

        private void LoadedLevel(FParserBinarys Parsing)
        {
            // Reads the same sections as the DSFile overload, but from the first binary entry's
            // DSLoaded data.
            FMapBinaryInfo MapInfo = LoaderBinaryHelper.LoaderTile(Parsing.Binarys[0].DSLoaded);
            pTilemap.TileSet(MapInfo);

            pTilemap.FindComponent<cUnitEnemy>(EnemyList);
            cObjectBase.DestroyContainer<cUnitEnemy>(EnemyList, 0);
            FEnemyBinaryInfo[] EnemyInfo = LoaderBinaryHelper.LoadedEnemies(Parsing.Binarys[0].DSLoaded);
            if (EnemyInfo != null)
                pTilemap.EnemySet(new List<FEnemyBinaryInfo>(EnemyInfo));

            FPropBinaryInfo[] PropInfo = LoaderBinaryHelper.LoaderProps(Parsing.Binarys[0].DSLoaded);
            if (PropInfo != null)
                pTilemap.PropsSet(new List<FPropBinaryInfo>(PropInfo));

            FMiscBinaryInfo[] MiscInfo = LoaderBinaryHelper.LoadedMisc(Parsing.Binarys[0].DSLoaded);
            if (MiscInfo != null)
                pTilemap.MiscSet(new List<FMiscBinaryInfo>(MiscInfo));
        }

        private void LoadedLevel(DSFile ds)
        {
            // Tile Update
            FMapBinaryInfo MapInfo = LoaderBinaryHelper.LoaderTile(ds);
            // The sections are rebuilt in the order they were written: tiles, enemies, props,
            // misc.
            pTilemap.TileSet(MapInfo);

 			// Enemy Update
            pTilemap.FindComponent<cUnitEnemy>(EnemyList);
            // Enemies already in the scene are collected and destroyed before new ones spawn, so
            // reloading does not duplicate them.
            cObjectBase.DestroyContainer<cUnitEnemy>(EnemyList, 0);
            FEnemyBinaryInfo[] EnemyInfo = LoaderBinaryHelper.LoadedEnemies(ds);
            // A null array skips that section and leaves the current objects of that kind as they
            // are.
            if(EnemyInfo != null)
                pTilemap.EnemySet(new List<FEnemyBinaryInfo>(EnemyInfo));

            // Prop Update
            FPropBinaryInfo[] PropInfo = LoaderBinaryHelper.LoaderProps(ds);
            if (PropInfo != null)
                pTilemap.PropsSet(new List<FPropBinaryInfo>(PropInfo));

			// Misc Update
			FMiscBinaryInfo[] MiscInfo = LoaderBinaryHelper.LoadedMisc(ds);
			if (MiscInfo != null)
				pTilemap.MiscSet(new List<FMiscBinaryInfo>(MiscInfo));
        }
    }
}
