/*
 * Carries the active background jobs and the cached status event summaries as two collections.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "coreEventsInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class CoreEventsInfo
    {
        /// <summary>
        /// Objects built in code start with empty collections. The setters are private, so callers
        /// fill the collections rather than replace them, while the serializer can still set them.
        /// </summary>
        public CoreEventsInfo()
        {
            ActiveJobsInfo = new BackgroundJobInfoCollection();
            StatusEventsInfo = new StatusEventSummaryCollection();
        }

        [DataMember(Name = "jobsInfo")]
        public BackgroundJobInfoCollection ActiveJobsInfo
        {
            get;
            private set;
        } 

        [DataMember(Name = "cachedEventsInfo")]
        public StatusEventSummaryCollection StatusEventsInfo
        {
            get;
            private set;
        }
    }
}
