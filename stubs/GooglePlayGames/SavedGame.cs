// Stand-in for the Google Play Games plugin's saved games API (GooglePlayGames.BasicApi.SavedGame;
// Google Play services are not available here). Each saved game is a file in a local folder: env
// GAME_CLOUD_DIR, else <Application.persistentDataPath>/cloud. Answers come on a later frame, as the
// service's do.
// The plugin's DataSource enum is defined by the game's own copy of the plugin
// (src/GooglePlayGames/BasicApi/DataSource.cs), which this assembly cannot see, so the client takes
// it as a System.Enum (one copy only: where it is read from does not matter).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        InternalError = -2,
        AuthenticationError = -3,
    }

    public enum SelectUIStatus
    {
        SavedGameSelected = 1,
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
    }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
        string Description { get; }
        TimeSpan TotalTimePlayed { get; }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, Enum source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }

    /// <summary>The metadata changes a commit applies (only the ones set through the Builder).</summary>
    public struct SavedGameMetadataUpdate
    {
        readonly bool mDescriptionUpdated;
        readonly string mNewDescription;
        readonly TimeSpan? mNewPlayedTime;

        SavedGameMetadataUpdate(Builder builder)
        {
            mDescriptionUpdated = builder.mDescriptionUpdated;
            mNewDescription = builder.mNewDescription;
            mNewPlayedTime = builder.mNewPlayedTime;
        }

        public bool IsDescriptionUpdated { get { return mDescriptionUpdated; } }

        public string UpdatedDescription { get { return mNewDescription; } }

        public bool IsPlayedTimeUpdated { get { return mNewPlayedTime.HasValue; } }

        public TimeSpan? UpdatedPlayedTime { get { return mNewPlayedTime; } }

        public struct Builder
        {
            internal bool mDescriptionUpdated;
            internal string mNewDescription;
            internal TimeSpan? mNewPlayedTime;

            public Builder WithUpdatedDescription(string description)
            {
                mNewDescription = description;
                mDescriptionUpdated = true;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                mNewPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate(this);
            }
        }
    }

    /// <summary>A saved game kept as files: &lt;name&gt;.bytes (the data) and &lt;name&gt;.meta (description and played time).</summary>
    public class LocalSavedGameMetadata : ISavedGameMetadata
    {
        public LocalSavedGameMetadata(string filename, string description, TimeSpan played)
        {
            Filename = filename;
            Description = description;
            TotalTimePlayed = played;
        }

        public string Filename { get; private set; }
        public string Description { get; private set; }
        public TimeSpan TotalTimePlayed { get; private set; }
    }

    /// <summary>The saved games client: open, read and commit files in the cloud folder. The user must be signed in.</summary>
    public class LocalSavedGameClient : ISavedGameClient
    {
        readonly Func<bool> mAuthenticated;

        public LocalSavedGameClient(Func<bool> authenticated)
        {
            mAuthenticated = authenticated;
        }

        /// <summary>env GAME_CLOUD_DIR, else &lt;Application.persistentDataPath&gt;/cloud.</summary>
        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_CLOUD_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Application.persistentDataPath, "cloud");
                return dir;
            }
        }

        static string DataPath(string filename) { return Path.Combine(Folder, filename + ".bytes"); }

        static string MetaPath(string filename) { return Path.Combine(Folder, filename + ".meta"); }

        /// <summary>Does the request and hands its answer over on the next frame: AuthenticationError when not signed in, InternalError when the files fail.</summary>
        void Answer<T>(Func<T> request, Action<SavedGameRequestStatus, T> callback)
        {
            SavedGameRequestStatus status = SavedGameRequestStatus.AuthenticationError;
            T result = default(T);
            if (mAuthenticated())
            {
                try
                {
                    result = request();
                    status = SavedGameRequestStatus.Success;
                }
                catch (IOException)
                {
                    status = SavedGameRequestStatus.InternalError;
                }
            }
            Engine.Post(() => callback(status, result));
        }

        /// <summary>Opens the named saved game (a new, empty one if it does not exist yet). One copy only, so there is no conflict.</summary>
        public void OpenWithAutomaticConflictResolution(string filename, Enum source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Answer(() => Load(filename), callback);
        }

        /// <summary>The saved game's data (empty for a new one).</summary>
        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            Answer(() => File.Exists(DataPath(metadata.Filename)) ? File.ReadAllBytes(DataPath(metadata.Filename)) : new byte[0], completedCallback);
        }

        /// <summary>Writes the data and the updated metadata; answers with the saved game's new metadata.</summary>
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Answer(() =>
            {
                string description = updateForMetadata.IsDescriptionUpdated ? updateForMetadata.UpdatedDescription : metadata.Description;
                TimeSpan played = updateForMetadata.IsPlayedTimeUpdated ? updateForMetadata.UpdatedPlayedTime.Value : metadata.TotalTimePlayed;
                Directory.CreateDirectory(Folder);
                File.WriteAllBytes(DataPath(metadata.Filename), updatedBinaryData);
                File.WriteAllLines(MetaPath(metadata.Filename), new[]
                {
                    (description ?? "").Replace('\n', ' '),
                    played.Ticks.ToString(CultureInfo.InvariantCulture),
                });
                return (ISavedGameMetadata)Load(metadata.Filename);
            }, callback);
        }

        static LocalSavedGameMetadata Load(string filename)
        {
            string description = "";
            TimeSpan played = TimeSpan.Zero;
            string meta = MetaPath(filename);
            if (File.Exists(meta))
            {
                string[] lines = File.ReadAllLines(meta);
                if (lines.Length > 0) description = lines[0];
                long ticks;
                if (lines.Length > 1 && long.TryParse(lines[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks))
                    played = TimeSpan.FromTicks(ticks);
            }
            return new LocalSavedGameMetadata(filename, description, played);
        }
    }
}
