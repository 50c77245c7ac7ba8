using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackgroundJobs.Replication
{
    /// <summary>
    /// Collection of ShortenBackgroundJobInfo.
    /// </summary>
    [CollectionDataContract(Name = "shortenJobs", ItemName = "shortenJob", Namespace = ServiceNS.ManagementService)]
    public class ShortenBackgroundJobInfoCollection : Collection<ShortenBackgroundJobInfo>
    {
        /// <summary>
        /// Initializes a new empty instance of the <see cref="ShortenBackgroundJobInfoCollection"/> class.
        /// </summary>
        public ShortenBackgroundJobInfoCollection() { }

        /// <summary>
        /// Collection&lt;T&gt;(IList&lt;T&gt;) wraps the given list instead of copying it. Items
        /// added to or removed from the source later show up here, and the reverse is also true.
        /// </summary>
        public ShortenBackgroundJobInfoCollection(IList<ShortenBackgroundJobInfo> source) : base(source) { }
    }
}
