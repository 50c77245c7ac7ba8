/*
 * Two data contracts report how much space virtual machines take on each ESX datastore at a given
 * time. EsxStorageInfo holds the timestamp and a collection of EsxUsageOnDatastoreInfo entries,
 * one per datastore.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    [DataContract(Name = "esxStorageInfo", Namespace = MasterProtocol.Namespace)]
    public class EsxStorageInfo
    {
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "usageOnDataStores")]
        public EsxUsageOnDatastoreInfoCollection UsageOnDatastores { get; set; }
    }

    [DataContract(Name = "esxUsageOnDatastoreInfo", Namespace = MasterProtocol.Namespace)]
    public class EsxUsageOnDatastoreInfo
    {
        /// <summary>
        /// DatastoreId is serialized under the name "dataStore".
        /// </summary>
        [DataMember(Name = "dataStore")]
        public string DatastoreId { get; set; }

        /// <summary>
        /// The size is unsigned, so it cannot be negative.
        /// </summary>
        [DataMember(Name = "virtualMachineSize")]
        public ulong VirtualMachineSize { get; set; }
    }
}
