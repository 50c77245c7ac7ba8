namespace Replay.Core.Contracts.Events.EventDefinitions
{
    /// <summary>
    /// Wire names of the event details' data members.
    /// </summary>
    public static class DataMembersNames
    {
        public const string AgentName = "agentName";

        public const string IsFrozen = "isFrozen";

        public const string Reason = "reason";

        public const string ReportId = "reportId";

        public const string RepositoryName = "repositoryName";

        public const string RepositoryStatus = "repositoryStatus";

        public const string RepositoryType = "repositoryType";

        public const string VolumeNames = "volumeNames";
    }
}
