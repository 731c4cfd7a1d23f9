/*
 * Checks once a second whether the inspector's sector or road list differs from the last snapshot;
 * if so, it releases all object instances and respawns the map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSimulation : MonoBehaviour
{
    [SerializeField]
    private eMapSector MapSector;
    [SerializeField]
    private List<int> RoadList = new List<int>();

    /// <summary>
    /// Starts at MAX, so the first check rebuilds whenever MapSector is set to anything other than
    /// MAX.
    /// </summary>
    private eMapSector SectorID = eMapSector.MAX;
    private int SaveCount = 0;
    private List<int> SaveLoad = new List<int>();

	void Start ()
    {
        StartCoroutine(ECheckedSpawnMap());
	}

    IEnumerator ECheckedSpawnMap()
    {
        while(true)
        {
            yield return new WaitForSeconds(1.0f);
            CheckedSpawn();
        }
    }

    void CheckedSpawn()
    {
        bool bResetMap = false;
        if(SectorID != MapSector)
        {
            bResetMap = true;
        }

        if(RoadList.Count != SaveCount)
        {
            bResetMap = true;
        }

        if (bResetMap == false)
        {
            // This only runs when the counts already match, so the loop compares every element.
            for (int i = 0; i < RoadList.Count; ++i)
            {
                if (i < SaveLoad.Count)
                {
                    if (RoadList[i] != SaveLoad[i])
                    {
                        bResetMap = true;
                        break;
                    }
                }
                else
                    break;
            }
        }

        if(bResetMap)
        {
            SectorID = MapSector;
            SaveCount = RoadList.Count;
            // A copy is kept so later inspector edits are compared against the spawned state.
            SaveLoad.Clear();
            SaveLoad.AddRange(RoadList);

            ObjectManager.ReleaseInstanceAll();
            ObjectManager.SpawnMap(SectorID, RoadList);
        }        
    }
}
