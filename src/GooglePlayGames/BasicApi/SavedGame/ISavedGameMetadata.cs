namespace GooglePlayGames.BasicApi.SavedGame {
    using System;

    /// <summary>
    /// Metadata associated with a saved game.
    /// </summary>
    public interface ISavedGameMetadata {
        /// <summary>
        /// Returns whether this snapshot is currently open.
        /// </summary>
        /// <returns><c>true</c>, if open, <c>false</c> otherwise.</returns>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename for this saved game.
        /// </summary>
        /// <returns>The filename.</returns>
        string Filename { get; }

        /// <summary>
        /// Gets the (optional) description of the game snapshot.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the cover image's HTTP URL. This URL is signed and allows the caller to make an
        /// un-authenticated GET request to fetch the image's binary format. If there is no cover
        /// image, or the metadata was loaded from a server this property will always return null.
        /// </summary>
        /// <returns>The cover image URL.</returns>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the play duration of the user associated with this saved game. This should be a
        /// higher-resolution version of the value returned by Player.getPlayDuration().
        /// </summary>
        /// <returns>The playtime for the saved game's user.</returns>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp.
        /// </summary>
        /// <returns>The last modified timestamp.</returns>
        System.DateTime LastModifiedTimestamp { get; }
    

    }
}
