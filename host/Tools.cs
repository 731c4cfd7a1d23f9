// The Unity editor's part for the map tool (GameMapTool) and the road simulation (GameSimulation):
// what a designer does in the editor — puts the component on a scene object, sets its inspector
// fields, places tiles, props, enemies and misc pieces under the tool's tilemap and presses the
// buttons that call RequestMapSave / RequestMapLoad. The tools themselves run unchanged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GameTools.TileEditor;
using UnityEngine;
using TilemapGroup = CreativeSpore.SuperTilemapEditor.TilemapGroup;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Tools
    {
        public const string Help = "maptool <Sector> <n> | tile <sprite> <x> <y> [<eTileType>] | prop <index> <x> <y> | enemy <index> <x> <y> | misc <sprite> <eMiscType> <x> <y> | mapsave | mapload | mapclear | simulate <Sector> <road,road,...>";

        /// <summary>
        /// Puts the map tool (DsParser, GameMapTool and its tilemap) into the scene and waits for the
        /// tables it loads; if it is there already, sets its sector and map index as the inspector does.
        /// </summary>
        public static GameMapTool MapTool(Game game, eMapSector sector, int mapIndex)
        {
            var tool = Object.FindObjectOfType<GameMapTool>();
            if (tool == null)
            {
                var go = new GameObject("MapTool");
                go.SetActive(false);
                go.AddComponent<GameParser.DsParser>();
                tool = go.AddComponent<GameMapTool>();
                tool.pTilemap = new GameObject("Tilemap").AddComponent<Tilemap>();
                tool.sectorID = sector;
                tool.iMapIndex = mapIndex;
                go.SetActive(true);
                game.Frame();
                game.RunUntil(TableManager.IsTableLoaded, 5);
            }
            tool.sectorID = sector;
            tool.iMapIndex = mapIndex;
            return tool;
        }

        /// <summary>
        /// Places a piece under the tilemap at local (x, y), with a sprite from the tile sheets, named
        /// as the map tool names the pieces it loads.
        /// </summary>
        public static T Place<T>(Tilemap map, float x, float y, string sprite = null) where T : cActorBase
        {
            string name = typeof(T) == typeof(cObjectTile) ? "Tile" : typeof(T) == typeof(cProps) ? "Prop" : typeof(T) == typeof(cUnitEnemy) ? "Enemy" : "Misc";
            var go = new GameObject(name, typeof(SpriteRenderer), typeof(BoxCollider2D));
            go.transform.SetParent(map.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0f);
            if (sprite != null)
                go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprite/Tile/" + sprite);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Puts GameSimulation into the scene, or changes the one there: sets its serialized MapSector
        /// and RoadList as the inspector does. It rebuilds the roads on its next check (each second).
        /// </summary>
        public static GameSimulation Simulate(eMapSector sector, IEnumerable<int> roads)
        {
            var sim = Object.FindObjectOfType<GameSimulation>();
            var go = sim != null ? sim.gameObject : new GameObject("Simulation");
            bool made = sim == null;
            if (made)
            {
                go.SetActive(false);
                sim = go.AddComponent<GameSimulation>();
            }
            const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(GameSimulation).GetField("MapSector", Field).SetValue(sim, sector);
            var list = (List<int>)typeof(GameSimulation).GetField("RoadList", Field).GetValue(sim);
            list.Clear();
            list.AddRange(roads);
            if (made)
                go.SetActive(true);
            return sim;
        }

        /// <summary>The roads in the scene (Road_n tilemap groups), left to right.</summary>
        public static List<TilemapGroup> Roads() => Object.FindObjectsOfType<TilemapGroup>()
            .Where(r => r.name.StartsWith("Road_")).OrderBy(r => r.transform.position.x).ToList();

        /// <summary>Runs one of the commands in Help; prints a short line if its arguments are wrong.</summary>
        public static void Execute(Game game, string cmd, string arg)
        {
            var a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var tool = Object.FindObjectOfType<GameMapTool>();
            bool ok = true;
            if (cmd == "maptool")
            {
                if (a.Length == 2 && Parse(a[0], out eMapSector sector) && int.TryParse(a[1], out int n) && n >= 0)
                    MapTool(game, sector, n);
                else
                    ok = false;
            }
            else if (cmd == "simulate")
            {
                var roads = a.Length == 2 ? a[1].Split(',').Select(r => int.TryParse(r, out int v) && v >= 0 ? v : -1).ToList() : null;
                if (roads != null && !roads.Contains(-1) && Parse(a[0], out eMapSector sector))
                    Simulate(sector, roads);
                else
                    ok = false;
            }
            else if (tool == null)
            {
                Console.WriteLine("no map tool: maptool <Sector> <n> first");
                return;
            }
            else if (cmd == "mapsave") tool.RequestMapSave();
            else if (cmd == "mapload") tool.RequestMapLoad();
            else if (cmd == "mapclear") MapSetHelper.ResetMap();
            else
                ok = PlacePiece(tool, cmd, a);
            if (!ok)
                Console.WriteLine("usage: " + Help.Split(" | ").First(h => h.StartsWith(cmd + " ")));
            game.Frame();
        }

        /// <summary>
        /// tile, prop, enemy or misc: x and y come after the sprite (from the tool's sector sheet) or
        /// the table index, and the misc type.
        /// </summary>
        static bool PlacePiece(GameMapTool tool, string cmd, string[] a)
        {
            var map = tool.pTilemap;
            int at = cmd == "misc" ? 2 : 1;
            if (a.Length < at + 2 || a.Length > 4 || !Num(a[at], out float x) || !Num(a[at + 1], out float y))
                return false;
            string sheet = "Sprite/Tile/" + tool.sectorID;
            bool sprite = Resources.LoadAll<Sprite>(sheet).Any(s => s.name == a[0]);
            var type = eTileType.None;
            if (cmd == "tile" || cmd == "misc")
            {
                if (!sprite)
                    Console.WriteLine("no sprite " + a[0] + " in " + sheet);
                else if (cmd == "tile" && (a.Length == 3 || Parse(a[3], out type)))
                    Place<cObjectTile>(map, x, y, a[0]).TileID = type;
                else if (cmd == "misc" && Parse(a[1], out eMiscType misc))
                    Place<cMisc>(map, x, y, a[0]).MiscType = misc;
                else
                    return false;
                return true;
            }
            if (a.Length != 3 || !int.TryParse(a[0], out int index))
                return false;
            if ((cmd == "prop" ? TableManager.PropTable?.FindData(index) as object : TableManager.EnemyTable?.FindData(index)) == null)
                Console.WriteLine("no " + cmd + " " + index);
            else if (cmd == "prop")
                Place<cProps>(map, x, y).Index = index;
            else
                Place<cUnitEnemy>(map, x, y).Index = index;
            return true;
        }

        static bool Num(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

        static bool Parse<E>(string s, out E e) where E : struct, Enum => Enum.TryParse(s, true, out e) && Enum.IsDefined(typeof(E), e) && !s.All(char.IsDigit);

        static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>The screen's lines for the tools in the scene: the map tool's pieces and file, the simulated roads.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            var tool = Object.FindObjectOfType<GameMapTool>();
            if (tool != null && tool.pTilemap != null)
            {
                string file = string.Format("Resources/TextAsset/Tile/{0}/{1}_tile.bytes", tool.sectorID, tool.iMapIndex);
                var info = new FileInfo(Path.Combine(Application.dataPath, file));
                sb.Append("[MapTool] ").Append(tool.sectorID).Append(" map ").Append(tool.iMapIndex).Append(" file ")
                    .Append(info.Exists ? "Assets/" + file + " (" + info.Length + " bytes)" : "none").Append('\n');
                foreach (var piece in tool.pTilemap.GetComponentsInChildren<cActorBase>())
                {
                    var sprite = piece.GetComponent<SpriteRenderer>()?.sprite;
                    string what = piece is cObjectTile t ? t.TileID.ToString() : piece is cMisc m ? m.MiscType.ToString() : piece.Index.ToString();
                    sb.Append("  ").Append(piece.GetType().Name).Append(' ').Append(piece.name)
                        .Append(" sprite=").Append(sprite != null ? sprite.name : "-")
                        .Append(" at ").Append(F(piece.transform.localPosition.x)).Append(',').Append(F(piece.transform.localPosition.y))
                        .Append(' ').Append(what).Append('\n');
                }
            }
            if (Object.FindObjectOfType<GameSimulation>() != null)
            {
                sb.Append("[Simulation]");
                foreach (var road in Roads())
                    sb.Append(' ').Append(road.name).Append(" x=").Append(F(road.transform.position.x));
                foreach (var goal in Object.FindObjectsOfType<cGoal>())
                    sb.Append(" goal x=").Append(F(goal.transform.position.x));
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }
}
