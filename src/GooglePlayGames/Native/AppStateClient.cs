namespace GooglePlayGames.Native {
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// This interface describes the small set of calls used by the Play Games native implementation.
    /// </summary>
    internal interface AppStateClient {

        /// <summary>
        /// Loads the state from the cloud.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="listener">Listener.</param>
        void LoadState(int slot, OnStateLoadedListener listener);

        /// <summary>
        /// Updates the state in the cloud.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        /// <param name="listener">Listener.</param>
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
