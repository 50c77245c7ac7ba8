/*
 * Home view data: core summary metadata plus a collection of recent alert summaries.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;
    using Replay.Core.Contracts.Events;

    [DataContract(Name = "coreHomeInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class CoreHomeInfo
    {
        /// <summary>
        /// Passing null or no argument gives an empty RecentAlerts, so objects built in code never
        /// hold null there. A collection that is passed in is stored as it is, not copied.
        /// </summary>
        public CoreHomeInfo(EventSummariesCollection recentAlerts = null)
        {
            RecentAlerts = recentAlerts ?? new EventSummariesCollection();
        }

        [DataMember(Name = "coreSummaryMetadata")]
        public CoreSummaryMetadata CoreSummaryMetadata
        {
            get;
            set;
        }


        [DataMember(Name = "recentAlerts")]
        public EventSummariesCollection RecentAlerts
        {
            get;
            private set;
        }
    } 
}
