using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    /// Describes an ESXi virtual appliance disk.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "esxiVirtualApplianceDiskDescriptor",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class EsxiVirtualApplianceDiskDescriptor
        : VirtualApplianceDiskDescriptorBase
    {
        /// <summary>
        /// Gets or sets the datastore unique ID.
        /// </summary>
        [DataMember(Name = "datastoreid")]
        public string DataStoreId { get; set; }

        /// <summary>
        /// Gets or sets the datastore name.
        /// </summary>
        [DataMember(Name = "datastorename")]
        public string DataStoreName { get; set; }

        /// <summary>
        ///     Gets a full path to the file on datastore.
        /// </summary>
        public override string FullPath
        {
            get
            {
                // This gives the datastore path form "[id] folder"; for example, DataStoreId "ds1"
                // and folder "vm1" give "[ds1] vm1".
                return string.Format(CultureInfo.InvariantCulture, "[{0}] {1}", DataStoreId, TargetFolder);
            }
        }

        /// <summary>
        ///     Gets a full path to the file on datastore, using the datastore name.
        /// </summary>
        public override string FullPathPrettyPrint
        {
            get
            {
                // The same format, but with the datastore name, so it is meant for display; for
                // example "[Local SSD] vm1".
                return string.Format(CultureInfo.InvariantCulture, "[{0}] {1}", DataStoreName, TargetFolder);
            }
        }
    }
}
