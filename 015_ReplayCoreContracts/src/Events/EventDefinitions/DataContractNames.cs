namespace Replay.Core.Contracts.Events.EventDefinitions
{
    /// <summary>
    /// Wire names of the event details' data contracts.
    /// </summary>
    public static class DataContractNames
    {
        public const string FileRestoreDetailsInfo = "fileRestoreDetailsInfo";

        public const string FileSearchDetailsInfo = "fileSearchDetailsInfo";

        public const string FileSearchNotSupportedFileSystemDetailsInfo = "fileSearchNotSupportedFileSystemDetailsInfo";

        public const string HyperVEventClusterNodeNotProtectedDetailsInfo = "hyperVEventClusterNodeNotProtectedDetailsInfo";

        public const string HyperVEventRegistryCleanDetailsInfo = "hyperVEventRegistryCleanDetailsInfo";

        public const string ReportingEventsDetailsInfo = "reportingEventsDetailsInfo";

        public const string RepositoryFrozenStatusChangedEventDetailsInfo = "repositoryFrozenStatusChangedEventDetailsInfo";

        public const string RepositoryStatusChangedEventDetailsInfo = "repositoryStatusChangedEventDetailsInfo";
    }
}
