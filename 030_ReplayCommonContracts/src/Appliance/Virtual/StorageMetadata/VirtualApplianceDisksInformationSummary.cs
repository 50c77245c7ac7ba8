using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    /// Contains information regrding current disks in a virtual appliance.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "virtualApplianceDisksInformationSummary",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualApplianceDisksInformationSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualApplianceDisksInformationSummary"/> class.
        /// </summary>
        public VirtualApplianceDisksInformationSummary()
        {
            // Keys are storage location Ids. Both members start empty so AllAttachedDisks works on
            // a new instance.
            DisksByStorageLocations = new Dictionary<Guid, VirtualApplianceDiskDescriptorCollection>();
            // Disks that are attached but cannot be tied to any known storage location.
            OrphanedAttachedDisks = new VirtualApplianceDiskDescriptorCollection();
        }

        /// <summary>
        /// Gets or sets the disks by storage locations.
        /// </summary>
        [DataMember(
            Name = "disksByStorageLocations")]
        public Dictionary<Guid, VirtualApplianceDiskDescriptorCollection> DisksByStorageLocations { get; set; }

        /// <summary>
        /// Gets or sets orphaned attached disks.
        /// </summary>
        [DataMember(
            Name = "orphanedAttachedDisks")]
        public VirtualApplianceDiskDescriptorCollection OrphanedAttachedDisks { get; set; }

        /// <summary>
        /// Gets all of the attached virtual disks.
        /// </summary>
        public IList<VirtualApplianceDiskDescriptorBase> AllAttachedDisks
        {
            // Builds a new list on every call, so changes to the result do not affect this object.
            get
            {
                // Orphaned disks come first, then the disks of each location in dictionary order.
                // This throws if either member is null, which can happen after deserialization.
                return OrphanedAttachedDisks.Concat(
                    DisksByStorageLocations.SelectMany(
                        d => d.Value)).ToList();
            }
        }
    }
}
