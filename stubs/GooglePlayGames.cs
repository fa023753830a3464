// Stand-in for the Google Play Games plugin for Unity, not the plugin: sign-in succeeds and saved
// games live in memory by file name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser, ISavedGameClient
    {
        static PlayGamesPlatform instance;
        readonly Dictionary<string, SavedFile> files = new Dictionary<string, SavedFile>();
        bool signedIn;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        public ILocalUser localUser { get { return this; } }

        public ISavedGameClient SavedGame { get { return this; } }

        internal static void Reset()
        {
            instance = null;
            DebugLogEnabled = false;
        }

        /// <summary>
        /// Ignores the configuration here; the plugin applies it to the client it creates.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = Instance;
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }

        public void SignOut()
        {
            signedIn = false;
        }

        bool ILocalUser.authenticated { get { return signedIn; } }

        void ILocalUser.Authenticate(Action<bool> callback)
        {
            // Sign-in always succeeds here; the plugin can fail or be cancelled and pass false.
            signedIn = true;
            Debug.Log("Google Play Games: signed in");
            callback(true);
        }

        void ISavedGameClient.OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy strategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!signedIn)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            // Source and strategy are ignored here, and no conflict ever arises.
            if (!files.ContainsKey(filename))
            {
                files[filename] = new SavedFile();
            }
            callback(SavedGameRequestStatus.Success, files[filename]);
        }

        void ISavedGameClient.CommitUpdate(ISavedGameMetadata game, SavedGameMetadataUpdate update, byte[] data,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedFile file = (SavedFile)game;
            file.data = data;
            file.TotalTimePlayed = update.playedTime ?? file.TotalTimePlayed;
            callback(SavedGameRequestStatus.Success, file);
        }

        void ISavedGameClient.ReadBinaryData(ISavedGameMetadata game, Action<SavedGameRequestStatus, byte[]> callback)
        {
            callback(SavedGameRequestStatus.Success, ((SavedFile)game).data);
        }

        class SavedFile : ISavedGameMetadata
        {
            public byte[] data = new byte[0];
            public TimeSpan TotalTimePlayed { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public interface ISavedGameMetadata
    {
        TimeSpan TotalTimePlayed { get; }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy strategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata game, SavedGameMetadataUpdate update, byte[] data,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata game, Action<SavedGameRequestStatus, byte[]> callback);
    }

    public class SavedGameMetadataUpdate
    {
        internal TimeSpan? playedTime;

        public class Builder
        {
            TimeSpan? playedTime;

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                this.playedTime = playedTime;
                return this;
            }

            public Builder WithUpdatedDescription(string description)
            {
                // Drops the description here; the plugin stores it in the save's metadata.
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate { playedTime = playedTime };
            }
        }
    }
}
