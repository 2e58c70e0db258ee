namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// Status codes returned by SavedGameClient's ShowSelectSavedGameUI method
    /// </summary>
    public enum SelectUIStatus {
        /// <summary>
        /// The user selected an existing save game
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// The user cancelled the UI operation (by pressing back or the close command, etc.)
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// There was internal error (ex. a security exception)
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// The call to the service failed, possibly due to a network error
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// Returned if the user failed to authenticate with the client
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// An invalid arguement passed in the request to the service (ex.: a length
        /// that is negative or too large, etc.)
        /// </summary>
        BadInputError = -4
    }
}
