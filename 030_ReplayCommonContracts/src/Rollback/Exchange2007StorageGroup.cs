/*
 * Data contract describing a storage group: its mail stores, its log and system paths, and the
 * volume holding each path. A collection type is included to serialize a list of groups.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "exchange2007StorageGroup",
                              Namespace = "http://backup.example/management/api/2010/05")]
    public class Exchange2007StorageGroup
    {
        /// <summary>
        /// Starts MailStores empty rather than null. The private setter stops callers from
        /// replacing the list, while DataContractSerializer can still assign it during
        /// deserialization.
        /// </summary>
        public Exchange2007StorageGroup()
        {
            MailStores = new Exchange2007MailStoresCollection();
        }

        [DataMember(Name = "mailStores")]
        public Exchange2007MailStoresCollection MailStores { get; private set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "logFilePath")]
        public string LogFilePath { get; set; }

        [DataMember(Name = "systemPath")]
        public string SystemPath { get; set; }

        [DataMember(Name = "logVolume")]
        public VolumeName LogVolume { get; set; }

        [DataMember(Name = "systemVolume")]
        public VolumeName SystemVolume { get; set; }
    }


    /// <summary>
    /// Serialized as exchange2007StorageGroupsCollection with one exchange2007StorageGroup element
    /// per item; it adds nothing to Collection&lt;T&gt;.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContract(Name = "exchange2007StorageGroupsCollection",
                                                         ItemName = "exchange2007StorageGroup",
                                                         Namespace = "http://backup.example/management/api/2010/05")]
    public class Exchange2007StorageGroupsCollection : System.Collections.ObjectModel.Collection<Exchange2007StorageGroup>
    {
    }
}
