/*
 * Helpers for maps built from the map tool's binary. ResetMap clears what the map tool built on
 * every Tilemap in the scene (tiles, props, enemies, misc objects) before a new map is loaded, and
 * loads the sectors' sprite sheets (Sprite/Tile/<Sector>) under the sector names that tiles and
 * misc objects look their sprites up by.
 */
using System.Collections.Generic;
using UnityEngine;
using GameTools.TileEditor;

public static class MapSetHelper
{
	private const string SectorSheetPath = "Tile/";

	public static void ResetMap()
	{
		LoadSectorSprites();

		Tilemap[] Maps = Object.FindObjectsOfType<Tilemap>();
		for (int i = 0; i < Maps.Length; ++i)
		{
			Tilemap Map = Maps[i];

			Map.FindComponent<cObjectTile>(Map.TileList);
			cObjectBase.DestroyContainer<cObjectTile>(Map.TileList);

			Map.FindComponent<cProps>(Map.PropList);
			cObjectBase.DestroyContainer<cProps>(Map.PropList);

			Map.FindComponent<cUnitEnemy>(Map.EnemiesList);
			cObjectBase.DestroyContainer<cUnitEnemy>(Map.EnemiesList);

			Map.FindComponent<cMisc>(Map.MiscList);
			cObjectBase.DestroyContainer<cMisc>(Map.MiscList);
		}
	}

	public static void LoadSectorSprites()
	{
		for (int i = 0; i < (int)eMapSector.MAX; ++i)
		{
			string Sector = ((eMapSector)i).ToString();
			ResourcesHelper.LoadMultiSprite(Sector, SectorSheetPath + Sector);
		}
	}

	// A tile or misc sprite: from the current chapter's sector sheet, else any sector's, else a
	// sprite of that name from Sprite/Tile.
	public static Sprite FindSprite(string SpriteName)
	{
		GameTBL.cChapterData Chapter = TableManager.ChapterTable != null ? TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER) : null;
		if (Chapter != null)
		{
			Sprite Found = ResourcesHelper.FindMultiSprite(((eMapSector)Chapter.SectorID).ToString(), SpriteName);
			if (Found != null)
				return Found;
		}

		for (int i = 0; i < (int)eMapSector.MAX; ++i)
		{
			Sprite Found = ResourcesHelper.FindMultiSprite(((eMapSector)i).ToString(), SpriteName);
			if (Found != null)
				return Found;
		}

		return Resources.Load<Sprite>("Sprite/" + SectorSheetPath + SpriteName);
	}
}
