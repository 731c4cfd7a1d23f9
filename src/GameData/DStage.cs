/*
 * Stage save data that uses the keyed storage, saving and loading of its generic base unchanged.
 */
using UnityEngine;


namespace GameData
{
    [System.Serializable]
    public class DStage : DBase<CStageSaveData>
    {
        public DStage()
        {
        }
    }
}
