using System;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    ///     Encapsulates a virtual appliance query for currently tracked virtual
    ///     disks.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "virtualApplianceDisksInStorageLocationsRequest",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualApplianceDisksInStorageLocationsRequest
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="VirtualApplianceDisksInStorageLocationsRequest"/> class.
        /// </summary>
        public VirtualApplianceDisksInStorageLocationsRequest()
        {
            // Both collections start empty so a caller only needs to add the items it cares about.
            StorageLocations = new VirtualApplianceStorageLocationsCollection();
            // VirtualMachineSessionId stays Guid.Empty unless it is set.
            MsftDisks = new MsftDiskSummaryCollection();
        }

        /// <summary>
        /// Gets or sets the storage locations.
        /// </summary>
        [DataMember(
            Name = "storageLocations")]
        public VirtualApplianceStorageLocationsCollection StorageLocations { get; set; }

        /// <summary>
        /// Gets or sets the MSFT disks.
        /// </summary>
        [DataMember(
            Name = "msftDisks")]
        public MsftDiskSummaryCollection MsftDisks { get; set; }

        /// <summary>
        /// Gets or sets identifier of virtual machine session to retrieve disks information from. 
        /// </summary>
        [DataMember(
            Name = "virtualMachineSessionId")]
        public Guid VirtualMachineSessionId { get; set; }
    }
}
