/*
 * Adds three things to the repository summary: a creation time, a list of directories reported as
 * failed, and deferred-delete statistics.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using CoreConfigurationBackupRestore;
    using DeferredDelete;

    [DataContract(Name = "dvmRepositoryExtendedSummaryInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DvmRepositoryExtendedSummaryInfo : RepositoryExtendedSummaryInfo
    {
        public DvmRepositoryExtendedSummaryInfo()
        {
            // The list is created here because its setter is private, so callers add to it instead
            // of assigning a new one.
            this.FailedDirectories = new Collection<RepositoryDirectory>();
        }

        [DataMember(Name = "creationTime")]
        public DateTimeOffset CreationTime { get; set; }

        [DataMember(Name = "failedDirectories")]
        public Collection<RepositoryDirectory> FailedDirectories { get; private set; }

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        [DataMember(Name = "deferredDeleteStatistic")]
        public DeferredDeleteStatistics DeferredDeleteStatistic { get; set; }
    }
}
