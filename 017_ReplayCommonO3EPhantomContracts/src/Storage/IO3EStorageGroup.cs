namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines a X3E StorageGroup, which serves as a namespace for devices . It's just like a database
    /// </summary>
    public interface IO3EStorageGroup: IDisposable
    {
        string Name { get; }

        IEnumerable<string> Devices { get; }

        /// <summary>
        /// Get StorageGroup Information, it does not work on Backup.
        /// </summary>
        O3EStorageGroupInfo GetStorageGroupInfo();

        /// <summary>
        /// The cleaner info reports one of the O3EStorageGroupCleanerStatus states; Done does not
        /// yet mean Idle.
        /// </summary>
        O3EStorageGroupCleanerInfo GetStorageGroupCleanerInfo();
    }
}
