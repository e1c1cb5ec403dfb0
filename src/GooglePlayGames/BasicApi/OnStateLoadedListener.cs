namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Listener interface to receive notifications regarding
    /// state change
    /// Currently, state change comprises of 2 operations:
    /// * Load (download from the server)
    /// * Save (upload to the server)
    /// While a full duplex communication channel is present
    /// in terms of passing the byte[] data, conflict resolution
    /// can happen on error of save in which case conflicting
    /// data is also returned on load.
    /// Note that this could happen due to multiple clients
    /// attempting to overwrite each others' data.
    /// </summary>
    public interface OnStateLoadedListener
    {
        /// <summary>
        /// The state has been loaded from the server.  success should be
        /// true if the data was loaded, or false if there was some type of
        /// error.
        /// </summary>
        /// <param name="success">If set to <c>true</c> successful.</param>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// The local state conflicts with a previously saved state.
        /// In this case, the app must resolve the conflict and call
        /// the CloudSave.commitConflictResolution method to resolve the conflict.
        /// The conflict resolution happens automatically on save so
        /// no extra action needs to be taken.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="localData">Local data.</param>
        /// <param name="serverData">Server data.</param>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        /// <summary>
        /// The state has been saved.  SuccessState indicates
        /// the status of the attempt to save the state to the server.
        /// </summary>
        /// <param name="success">If set to <c>true</c> successful.</param>
        /// <param name="slot">Slot.</param>
        void OnStateSaved(bool success, int slot);
    }
}
