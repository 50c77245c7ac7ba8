namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;

    /// <summary>
    /// From O3EFileSystem/Data/Client/StorageImage.h<br/>
    /// Controls how staging data is retrieved.
    /// </summary>
    [Flags]
    public enum StorageChangeSetFlags
    {
        /// <summary>
        /// The only other flag is 1, so any value other than 0 or 1 carries undefined bits.
        /// </summary>
        None = 0,

        /// <summary>
        /// Retrieve the changeset utilizing nextScid to retrieve special Scids.
        /// All special scids that were created after the specified scid will be retrieved.
        /// </summary>
        ChangeSetGetSpecial = 1,
        IncludingWritable = ChangeSetGetSpecial,
    }
}
