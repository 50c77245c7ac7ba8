namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    /// <summary>
    /// Entry point for opening or creating BCD stores. Each call returns an IBcdStore whose objects
    /// are reached through WMI.
    /// </summary>
    public interface IBootConfigurationService
    {
        /// <summary>
        /// Opens the system BCD store. Default LoB BCD store is opened.
        /// </summary>
        IBcdStore OpenSystemStore();

        /// <summary>
        /// Opens an existing BCD store.
        /// </summary>
        /// <param name="bcdFileLocation">
        /// The name of the file the BCD store resides in.
        /// </param>
        IBcdStore OpenStore(string bcdFileLocation);

        /// <summary>
        /// Create a new BCD store. If destroy is true and a file already exists with the same name, then it overrides the contents of the current file.
        /// </summary>
        /// <param name="bcdFileLocation">
        /// The name of the file the BCD store resides in.
        /// </param>
        /// <param name="removeStoreIfExists">
        /// Determines whether to remove the file if the store already exists.
        /// </param>
        IBcdStore CreateStore(string bcdFileLocation, bool removeStoreIfExists);
    }
}
