/*
 * Holds one shared set of play-data collections as static properties: score, chapters, stages,
 * missions, collections, artifacts and costumes. Initialize must run first, because Deserialize
 * and Reset call into the instances it creates. Deserialize reads a list by position in the order
 * that GameDataGlobal._SAVE builds it, so entry 0 is score and entry 6 is costume.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameData
{
    public static class Container
    {
        public static DGameScore Score { get; private set; }        
        public static DChapter Chapter { get; private set; }
        public static DStage Stage { get; private set; }
        public static DMission Mission { get; private set; }
        public static DCollection Collection { get; private set; }
        public static DArtifact Artifact { get; private set; }
        public static DCostume Costume { get; private set; }

        public static void Initialize()
        {
            Score = new DGameScore();
            Chapter = new DChapter();
            Stage = new DStage();
            Mission = new DMission();
            Collection = new DCollection();
            Artifact = new DArtifact();
            Costume = new DCostume();
        }

        /// <summary>
        /// The list needs at least seven entries, or indexing past its end throws. Any other order
        /// would load one collection with another's data.
        /// </summary>
        public static void Deserialize(List<object> o)
        {
            Score.MakeObject(o[0]);
            Chapter.MakeObject(o[1]);
            Stage.MakeObject(o[2]);
            Mission.MakeObject(o[3]);
            Collection.MakeObject(o[4]);
            Artifact.MakeObject(o[5]);
            Costume.MakeObject(o[6]);
            //object의 객체화
        }

        public static void Reset()
        {
            Score.DataReset();
            Chapter.DataReset();
            Stage.DataReset();
            Mission.DataReset();
            Collection.DataReset();
            Artifact.DataReset();
            Costume.DataReset();        
        }
    } 
}
