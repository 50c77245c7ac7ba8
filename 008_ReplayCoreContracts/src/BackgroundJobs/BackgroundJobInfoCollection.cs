/*
 * Serializable job list that converts both ways to ShortenBackgroundJobInfoCollection, mapping
 * each element through the per-job implicit conversions.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using global::Replay.Core.Contracts.BackgroundJobs.Replication;

    [System.Serializable]
    [CollectionDataContract(Name = "jobs", ItemName = "job", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class BackgroundJobInfoCollection : System.Collections.ObjectModel.Collection<BackgroundJobInfo>
    {
        public BackgroundJobInfoCollection()
        {
        }

        /// <summary>
        /// Wraps the given list rather than copying it, as Collection&lt;T&gt; does, so later
        /// changes to source show through this collection.
        /// </summary>
        public BackgroundJobInfoCollection(IList<BackgroundJobInfo> source) : base(source)
        {
        }

        public static implicit operator ShortenBackgroundJobInfoCollection(BackgroundJobInfoCollection obj)
        {
            // Null input gives null; null elements are dropped rather than converted, so three
            // items with one null yield two.
            return obj != null ? new ShortenBackgroundJobInfoCollection(obj.Where(x => x != null).Select(x => (ShortenBackgroundJobInfo)x).ToList()) : null;
        }

        public static implicit operator BackgroundJobInfoCollection(ShortenBackgroundJobInfoCollection obj)
        {
            return obj != null ? new BackgroundJobInfoCollection(obj.Where(x => x != null).Select(x => (BackgroundJobInfo)x).ToList()) : null;
        }
    }
}
