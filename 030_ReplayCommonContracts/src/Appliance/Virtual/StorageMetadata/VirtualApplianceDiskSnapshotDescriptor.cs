using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    /// Describes a virtual appliance disk snapshot.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "virtualApplianceDiskSnapshotDescriptor",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualApplianceDiskSnapshotDescriptor
    {
        #region .   Constructors    .
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualApplianceDiskSnapshotDescriptor"/> class.
        /// </summary>
        public VirtualApplianceDiskSnapshotDescriptor()
        {
        }
        #endregion

        /// <summary>
        /// Gets or sets the name of the snapshot.
        /// </summary>
        [DataMember(
            Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the size of the snapshot in bytes.
        /// </summary>
        [DataMember(
            Name = "sizeInBytes")]
        public UInt64 SizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether snapshot is in use.
        /// </summary>
        [DataMember(
            Name = "isActive")]
        public bool IsActive { get; set; }
    }
}
