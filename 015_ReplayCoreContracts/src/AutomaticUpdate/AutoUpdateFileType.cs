namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// Defines update file types.
    /// </summary>
    public enum AutoUpdateFileType
    {
        /// <summary>
        /// Denotes that it is not know what type of the update given.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Denotes that it is a self-extracting exe file.
        /// </summary>
        Exe = 1,

        /// <summary>
        /// Denotes that it is a zip file.
        /// </summary>
        Zip = 2
    }
}
