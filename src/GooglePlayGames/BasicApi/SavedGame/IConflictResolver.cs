namespace GooglePlayGames.BasicApi.SavedGame {

    /// <summary>
    /// ConflictResolver used to resolve conflicts in an asynchronous
    /// manner. When the callback resolving the conflict is invoked,
    /// use the <code>ISavedGameClient.ResolveConflict</code> to send
    /// the result. 
    /// </summary>
    public interface IConflictResolver {

        /// <summary>
        /// Chooses the metadata to use when a conflict is encountered.
        /// </summary>
        /// <param name="chosenMetadata">The chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
