/*
 * Defines the saved-data record and the base class for cloud backends. GameCloud runs one request
 * at a time through bDone. RequestSave and RequestLoad ignore calls while a request is pending.
 * Otherwise they clear bDone, show the cloud UI and hand off to the subclass's RequestCloudSave or
 * RequestCloudLoad, which must set bDone again when finished. Progress reaches the
 * CloudSaveLoadState delegate through OnCloudState.
 */
using System;
using UnityEngine;

namespace GameCloudSave
{

    public struct CloudSaveData
    {
        public byte[] Bytes;
        public DateTime Time;
        public TimeSpan PlayedTime;

        public CloudSaveData(CloudSaveData rhs)
        {
            // Copies the array reference, not its contents, so both records share one buffer.
            Bytes = rhs.Bytes;
            Time = rhs.Time;
            PlayedTime = rhs.PlayedTime;
        }
        public CloudSaveData(byte[] bytes)
        {
            Bytes = bytes;
            Time = DateTime.Now;
            PlayedTime = default(TimeSpan);
        }
        public bool IsValid()
        {
            // A null or empty payload counts as invalid.
            return Bytes != null && Bytes.Length > 0;
        }
    }
    public abstract class GameCloud : MonoBehaviour
    {
        public OnChangeGameCloudState CloudSaveLoadState;
        protected bool bSaving;
        protected CloudSaveData OriginGameData = new CloudSaveData();
        protected bool bDone = true;
        protected GameCloud()
        {
        }
        /// <summary>
        /// Static, so every GameCloud instance shares one status message.
        /// </summary>
        protected static string SCREENLOG { get; set; }
        public CloudSaveData CloudGameData { get { return OriginGameData; } }
        protected virtual void Awake()
        {
            SCREENLOG = "Ready";
        }
        public virtual void Init()
        {
        }
        protected virtual void RequestCloudSave()
        {
        }
        protected virtual void RequestCloudLoad()
        {
        }
        #region CallBack
        /// <summary>
        /// 요청 처리가 끝났는지 확인한다.
        /// </summary>
        public bool IsDone()
        {
            return bDone;
        }
        /// <summary>
        /// 세이브를 요청한다.
        /// </summary>
        public void RequestSave(CloudSaveData Save)
        {
            if (bDone)
            {
                bDone = false;
                UiManager.CloudDataShowHide(true, true);
                // Stored before the subclass request starts, because the save path reads the bytes
                // and played time from OriginGameData.
                OriginGameData = new CloudSaveData(Save);
                RequestCloudSave();
            }
        }
        /// <summary>
        /// 로드를 요청한다.
        /// </summary>
        public void RequestLoad()
        {
            if (bDone)
            {
                bDone = false;
                UiManager.CloudDataShowHide(true, false);
                RequestCloudLoad();
            }
        }
        #endregion
        #region Callback
        protected virtual void OnCloudState(int State, string Message)
        {
            if (CloudSaveLoadState != null) CloudSaveLoadState(State, Message);
        }
        public delegate void OnChangeGameCloudState(int State, string sMessage);
        #endregion
    }
}
