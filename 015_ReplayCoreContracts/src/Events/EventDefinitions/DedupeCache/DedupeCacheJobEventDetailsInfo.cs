/*
 * Job-based dedupe cache payload that extends the background job details with the same three
 * fields as the obsolete DedupeCacheEventDetailsInfo plus primary and secondary cache paths, all
 * plain settable strings.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    /// <summary>
    /// Shared by InitializeDedupeCacheFailedEvent and the three PersistDedupeCache events, so each
    /// of them carries the localized PersistDedupeCacheJob name from the constructor, including the
    /// initialize failure.
    /// </summary>
    [DataContract(Name = "dedupeCacheJobEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class DedupeCacheJobEventDetailsInfo : BackgroundJobEventDetailsInfo
    {
        /// <summary>
        /// Fixes the job type name to the localized PersistDedupeCacheJob name.
        /// </summary>
        public DedupeCacheJobEventDetailsInfo()
            : base(BackgroundJobType.PersistDedupeCacheJob.ToLocalizedString())
        {
        }

        [DataMember(Name = "coreDisplayName")]
        public string CoreDisplayName { get; set; }

        [DataMember(Name = "targetDiskName")]
        public string TargetDiskName { get; set; }

        [DataMember(Name = "requiredStorageSpace")]
        public string RequiredStorageSpace { get; set; }

        [DataMember(Name = "dedupeCachePrimaryPath")]
        public string DedupeCachePrimaryPath { get; set; }

        [DataMember(Name = "dedupeCacheSecondaryPath")]
        public string DedupeCacheSecondaryPath { get; set; }
    }
}
