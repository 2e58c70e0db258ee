namespace GooglePlayGames.BasicApi.SavedGame {
    using UnityEngine;

    /// <summary>
    /// Callback for when a saved game is written
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
                               byte[] originalData, ISavedGameMetadata unmerged,
                               byte[] unmergedData);

    /// <summary>
    /// The strategy used to automatically resolve a conflict between saved games.
    /// </summary>
    public enum ConflictResolutionStrategy {
        /// <summary>
        /// Keep the saved game with the longest playtime.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// Keep the original saved game.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// Keep the unmerged saved game.
        /// </summary>
        UseUnmerged = 2
    }

    /// <summary>
    /// Describes the source of the data in a fetch request.  Choose NetworkOnly to get the most
    /// recently committed data or CacheOrNetwork to allow the offline cache to return data.
    /// </summary>
    public enum DataSource {
        /// <summary>
        /// Native cache or network.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Network only.
        /// </summary>
        ReadNetworkOnly
    }
}
