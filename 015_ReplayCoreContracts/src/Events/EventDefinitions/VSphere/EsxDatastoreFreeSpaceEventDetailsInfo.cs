/*
 * Carries a datastore's id, name and fill level as details for the datastore space warning event.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    using System.Runtime.Serialization;

    [DataContract(Name = "esxDatastoreFreeSpaceEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class EsxDatastoreFreeSpaceEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// All three values are stored as given; PercentFull gets no range check, so the caller
        /// decides its scale.
        /// </summary>
        public EsxDatastoreFreeSpaceEventDetailsInfo(string datastoreId, string datastoreName, double percentFull)
        {
            DatastoreId = datastoreId;
            DatastoreName = datastoreName;
            PercentFull = percentFull;
        }

        [DataMember(Name = "datastoreId")]
        public string DatastoreId { get; set; }

        [DataMember(Name = "datastoreName")]
        public string DatastoreName { get; set; }

        [DataMember(Name = "percentFull")]
        public double PercentFull { get; set; }
    }
}
