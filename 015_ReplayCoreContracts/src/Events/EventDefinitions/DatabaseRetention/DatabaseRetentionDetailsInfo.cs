/*
 * Database retention payloads: an empty base contract and a derived one that records the cutoff
 * date passed to its constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DatabaseRetention
{
    [DataContract(Name = "DatabaseRetentionDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class DatabaseRetentionDetailsInfo : EventDetailsInfo
    {
    }

    /// <summary>
    /// The contract name differs from the class name, so the serialized form is tagged
    /// DatabaseRetentionDataDeletedDetailsInfo; renaming the class leaves stored data unaffected.
    /// </summary>
    [DataContract(Name = "DatabaseRetentionDataDeletedDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class DatabaseRetentionDataWasDeletedDetailsInfo : DatabaseRetentionDetailsInfo
    {
        public DatabaseRetentionDataWasDeletedDetailsInfo(DateTime olderThen)
        {
            this.OlderThen = olderThen;
        }

        [DataMember(Name = "olderThen")]
        public DateTime OlderThen { get; set; }
    }
}
