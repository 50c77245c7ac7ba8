/*
 * Data contract pairing a slave core's host name with its id, plus a collection of such pairs
 * serialized as slaveCoreInfos. ReplicatedBackupAgent keeps its slave cores in this collection.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "slaveCoreInfo", Namespace = GlobalConstants.Namespace)]
    public class SlaveCoreInfo
    {
        [DataMember(Name = "slaveCoreHostName")]
        public string SlaveCoreHostName { get; set; }

        [DataMember(Name = "slaveCoreId")]
        public Guid SlaveCoreId { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "slaveCoreInfos", ItemName = "slaveCoreInfo", Namespace = GlobalConstants.Namespace)]
    public class SlaveCoreInfosCollection : System.Collections.ObjectModel.Collection<SlaveCoreInfo> { }
}
