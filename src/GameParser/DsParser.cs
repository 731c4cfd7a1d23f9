/*
 * Loads binary data tables (DSFile) in one of two ways: synchronously from Resources TextAssets,
 * or from the streaming assets folder through WWW coroutines that fetch one file after another.
 * Each public loader first resets iLoadedcount and sets MaxCount to the number of files. The load
 * steps then raise iLoadedcount, and IsLoaded compares the two counters. When a table batch ends
 * with every file counted, AccessEvent invokes CallReceive once. Single and grouped binary loads
 * report through the Receive callbacks on their info objects instead. All loads share the two
 * counters, so a new load restarts the progress of any earlier one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

using GameHelper;
using GameConsole;

using GameTBL;
namespace GameParser
{
    // parser binary dat 

    [ExecuteInEditMode]
    public class DsParser : MonoBehaviour
    {
        /// <summary>
        /// Completion callback for table batches. Set it before calling a LoadGameTable method,
        /// because AccessEvent clears it after the first call.
        /// </summary>
        public eCallbackReceive CallReceive;

        public int MaxCount;
        public int iLoadedcount;

        #region Start
        public static string pathForStreamingAssetFile(string filename)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "file://" + Application.dataPath + "/Raw/" + filename;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                return "jar:file://" + Application.dataPath + "!/assets/" + filename;
            }
            return "file://" + Application.dataPath + "/StreamingAssets/" + filename;
        }
        #endregion

        #region Unity Function
        void Awake()
        {
            LoadedReset();
        }

        void Start()
        {
        }


        void OnDestroy()
        {
            // Stops pending WWW loads so that no coroutine keeps counting or calling back after
            // this component is gone.
            StopAllCoroutines();
            System.GC.Collect();
        }
        #endregion

        #region UserDefined Function
        // Client Load function
        public bool IsLoaded()
        {
            // After LoadedReset both counters are 0, so this reports true until a load sets
            // MaxCount.
            return iLoadedcount >= MaxCount;
        }
        public void LoadedReset()
        {
            iLoadedcount = 0;
            MaxCount = 0;
        }
        public void AccessEvent()
        {
            if(CallReceive != null)
            {
                // The callback is invoked and then cleared, so it fires at most once per
                // assignment even if AccessEvent is reached again.
                CallReceive(true);
                CallReceive = null;
            }
        }

        public void LoadGameTableByWWW(Dictionary<string, cTBL_Base> Table)
        {
            iLoadedcount = 0;
            MaxCount = Table.Count;
            // The coroutine requests the tables one at a time. MaxCount is set first, so IsLoaded
            // stays false while the coroutine runs.
            StartCoroutine(LoadTable_ByWWW(Table.Values.ToList()));
        }
        public void LoadGameTableByTextAsset(Dictionary<string, cTBL_Base> Table)
        {
            iLoadedcount = 0;
            MaxCount = Table.Count;

            foreach (KeyValuePair<string, cTBL_Base> item in Table)
            {
                // Each table file sits under Resources/TextAsset and is named by the table's
                // DSName.
                string LoadPath = "TextAsset\\" + item.Value.DSName;
                TextAsset Text = Resources.Load<TextAsset>(LoadPath);
                if (Text != null)
                {
                    DSFile file = new DSFile(Text.bytes);
                    file.dsName = item.Value.DSName;
                    item.Value.LoadSync(file);
                }
                // Counted even when the asset is missing. After the loop iLoadedcount therefore
                // equals Table.Count and the callback fires; an empty dictionary fires it at once
                // with 0 of 0.
                iLoadedcount++;
            }

            if (iLoadedcount >= MaxCount)
            {
                AccessEvent();
            }
        }

        private void LoadTable_Resources(List<cTBL_Base> List)
        {
        }


        private IEnumerator LoadTable_ByWWW(List<cTBL_Base> List)
        {
            for (int i = 0; i < List.Count; ++i)
            {
                cTBL_Base Tbl = List[i];

                string path = pathForStreamingAssetFile(Tbl.DSName);
                WWW www = new WWW(path);

                yield return www;

                if (www.isDone && www.error == null && www.bytes.Length > 0)
                {
                    DSFile file = new DSFile(www.bytes);
                    file.dsName = Tbl.DSName;
                    Tbl.LoadSync(file);

                    // Only successful downloads are counted. A failed file is logged and leaves
                    // iLoadedcount below MaxCount, so IsLoaded stays false and CallReceive is not
                    // invoked.
                    ++iLoadedcount;
                }
                else
                {
                    CLog.LogError("WWW Failed : " + Tbl.DSName);
                }
                www.Dispose();
            }

            if (iLoadedcount >= MaxCount)
            {
                AccessEvent();
            }
        }



        private IEnumerator LoadDs_ByWWW(FParserBinarys info)
        {
            for (int i = 0; i < info.Binarys.Count; ++i)
            {
                // Yielding the nested enumerator makes Unity run each file's load to completion
                // before the next one starts.
                yield return LoadDs_ByWWW(info.Binarys[i]);
            }

            // Reached after every file, whether or not each one loaded; the per-file results are
            // in each loader's DSLoaded.
            if (info.Receive != null)
            {
                info.Receive(info);
            }
        }

        private IEnumerator LoadDs_ByWWW(CParserBinaryLoader info)
        {
            string path = pathForStreamingAssetFile(info.LoadPath);
            WWW www = new WWW(path);

            yield return www;

            if (www.isDone && www.error == null && www.bytes.Length > 0)
            {
                info.DSLoaded = new DSFile(www.bytes);

                if (info.Receive != null)
                {
                    info.Receive(info.DSLoaded);
                }
            }
            www.Dispose();
            // Counted on failure too, unlike in the table loader, so IsLoaded becomes true once
            // every request has returned.
            ++iLoadedcount;
        }


        private DSFile LoadDS_ResourcesTextAsset(CParserBinaryLoader info)
        {
            string LoadPath = "TextAsset\\" + info.LoadPath;
            TextAsset Text = Resources.Load(LoadPath) as TextAsset;
            if(Text != null)
            {
                info.DSLoaded = new DSFile(Text.bytes);
            }
            else
            {
                CLog.LogWarning("LoadDS_ResourcesTextAsset Failed " + LoadPath);
            }
            ++iLoadedcount;

            // When the asset is missing, DSLoaded is not touched, so the caller gets whatever it
            // held before (null for a fresh loader).
            return info.DSLoaded;
        }

        #region LoadBinary_
        public void LoadBinary_Coroutine(FParserBinarys info)
        {
            iLoadedcount = 0;
            MaxCount = info.Binarys.Count;
            StartCoroutine(LoadDs_ByWWW(info));
        }

        public void LoadBinary_Coroutine(CParserBinaryLoader info)
        {
            iLoadedcount = 0;
            MaxCount = 1;
            StartCoroutine(LoadDs_ByWWW(info));
        }
        #endregion

        #region LoadBinary...async
        public DSFile LoadBinaryTextAsset(CParserBinaryLoader info)
        {
            iLoadedcount = 0;
            MaxCount = 1;

            // Runs synchronously, and the counters end at 1 of 1 whether or not the asset was
            // found.
            return LoadDS_ResourcesTextAsset(info);
        }
        #endregion
        #endregion
    }
}
