namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// Results come from a cache with an expiry time.
    /// </summary>
    public interface IMsftStorageMetadataService
    {
        /// <summary>
        /// Retrieves information about the storage objects.
        /// </summary>
        /// <remarks>
        /// The cache will be recalculated if needed.
        /// </remarks>
        MsftDiskSummaryCollection GetMsftDisksSummary();

        /// <summary>
        /// Forcefully update/recalculate the storage objects in the cache
        /// even if the expiration time has not passed.
        /// </summary>
        void ForceMsftDisksUpdate();
    }
}
