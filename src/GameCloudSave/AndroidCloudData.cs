/*
 * Saves and loads game data through the Google Play Games saved-games client, using one snapshot
 * named "save". Each request opens that snapshot and settles conflicts by keeping the copy with
 * the longest playtime. SavedGameOpened then branches on the shared bSaving flag: a save commits
 * OriginGameData's bytes and played time, and a load reads the bytes back and passes them to the
 * game data deserializer. Each step reports through OnCloudState, and any status other than
 * success ends the request so a new one can start.
 */
using System;



using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;


namespace GameCloudSave
{
    public class AndroidCloudData : GameCloud
    {
        // The snapshot that a save writes and a load reads back.
        const string CloudSaveName = "save";
        public AndroidCloudData()
            : base()
        {

        }
        public override void Init()
        {
            {
                // Enables saved games in the platform configuration that both requests rely on.
                PlayGamesClientConfiguration TmpConfig = new PlayGamesClientConfiguration.Builder()
                    .EnableSavedGames()
                    .Build();
                PlayGamesPlatform.InitializeInstance(TmpConfig);
            }

       	}
        protected override void RequestCloudSave()
        {
		
            {
                // set boolean
                bSaving = true;
                SCREENLOG = "Request CloudSave";
                // Only the base version is called, so listeners are notified; the override below
                // would treat -1 as a non-success status and mark the request done too early.
                base.OnCloudState(-1, SCREENLOG);
                {
                    ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

                    // Reads the cached or network copy; if copies conflict, the one with the
                    // longest playtime is kept, and the result arrives in SavedGameOpened.
                    savedGameClient.OpenWithAutomaticConflictResolution(
                        CloudSaveName,
                        DataSource.ReadCacheOrNetwork,
                        ConflictResolutionStrategy.UseLongestPlaytime,
                        SavedGameOpened);

                }
            }
        }

      
        protected override void RequestCloudLoad()
        {

            // set boolean
            bSaving = false;
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
            SCREENLOG = "Request CloudLoad";
            base.OnCloudState(-1, SCREENLOG);
            savedGameClient.OpenWithAutomaticConflictResolution(
                CloudSaveName,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                SavedGameOpened);
          
        }
        /// <summary>
        /// Handles a choice from the saved-game picker. When saving to a file with no name, it
        /// builds a name from "save" plus the current time, then opens the file the same way as the
        /// direct requests.
        /// </summary>
        void SavedGameSelected(SelectUIStatus _status, ISavedGameMetadata _game)
        {
            if (_status == SelectUIStatus.SavedGameSelected)
            {
                string filename = _game.Filename;
                if (bSaving == true)
                {
                    if (filename == null || 0 == filename.Length)
                        filename = "save" + System.DateTime.Now.ToBinary();
                }
                if (bSaving)
                {
                    SCREENLOG = "Saving" + "to " + filename;
                }
                else
                {
                    SCREENLOG = "Loading" + "from " + filename;
                }
                ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                    filename, DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
            }
            else
            {
                SCREENLOG = string.Format("Error selecting save game:{0}", _status);
            }
        }
        void SavedGameOpened(SavedGameRequestStatus _status, ISavedGameMetadata _game)
        {
            if (_status == SavedGameRequestStatus.Success)
            {
                ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
                if (bSaving)
                {
                    SCREENLOG = "CommitUpdate...";

                    // The commit stores OriginGameData's played time and a timestamped description
                    // with the bytes, and its result arrives in SavedGameWritten.
                    SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
                    .WithUpdatedPlayedTime(OriginGameData.PlayedTime).
                    WithUpdatedDescription("Saved Game at " + DateTime.Now);

                    SavedGameMetadataUpdate updatedMetadata = builder.Build();

                    savedGameClient.CommitUpdate(
                        _game, updatedMetadata, OriginGameData.Bytes, SavedGameWritten);
                }
                else
                {
                    SCREENLOG = "ReadBinaryData...";
                    ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(_game, SavedGameLoaded);
                }
            }
            else
            {
                SCREENLOG = string.Format("Error game:{0}", _status);
            }
            // This report comes after the commit or read has started, so success here only means
            // the snapshot opened; a failure ends the request through the override.
            OnCloudState((int)_status, SCREENLOG);
        }
        public void SavedGameLoaded(SavedGameRequestStatus _status, byte[] _data)
        {

            if (_status == SavedGameRequestStatus.Success)
            {
                bDone = true;
                SCREENLOG = "Load Success";

                // The loaded bytes are kept with the current time and zero played time, so
                // CloudGameData returns them afterwards.
                OriginGameData = new CloudSaveData(_data);

                GameData.GameDataGlobal._Deserialize(_data);
            }
            else
            {
                SCREENLOG = "Load Filed";
            }

            OnCloudState((int)_status, SCREENLOG);
            
        }

        public void SavedGameWritten(SavedGameRequestStatus _status, ISavedGameMetadata _game)
        {
            if (_status == SavedGameRequestStatus.Success)
            {
                bDone = true;
                SCREENLOG = "Save Success";
            }
            else
            {
                SCREENLOG = "Save Filed";
            }
            OnCloudState((int)_status, SCREENLOG);
        }

        protected override void OnCloudState(int State, string Message)
        {
            // Any status other than success ends the request, so RequestSave and RequestLoad
            // accept a new one. Success reports leave completion to SavedGameLoaded and
            // SavedGameWritten, which set bDone themselves.
            if ((SavedGameRequestStatus)State != SavedGameRequestStatus.Success) bDone = true;

            base.OnCloudState(State, Message);
        }
       
    }


}
