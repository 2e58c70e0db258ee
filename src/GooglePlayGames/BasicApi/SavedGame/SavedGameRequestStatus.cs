namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// Status codes returned by various functions involved in saved games.
    /// </summary>
    public enum SavedGameRequestStatus {
        /// <summary>
        /// The operation succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// There was some error communicating with the service over the network
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// The service had an internal error
        /// </summary>
        InternalError = -2,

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
