using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.Provisioning
{
    /// <summary>
    /// Describes virtual disk creation parameters.
    /// </summary>
    [Serializable()]
    [DataContract(
        Name = "virtualApplianceVirtualDiskCreationParameters",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualApplianceVirtualDiskCreationParameters
        : VirtualDiskCreationParametersBase
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="VirtualApplianceVirtualDiskCreationParameters"/> class.
        /// </summary>
        public VirtualApplianceVirtualDiskCreationParameters()
        {
            // New disks are preallocated unless the caller turns this off. A deserialized instance
            // missing the element gets false instead, because the serializer does not run this
            // constructor.
            Preallocate = true;
        }
        #endregion

        /// <summary>
        /// Gets or sets the storage location identifier.
        /// </summary>
        [DataMember(
            Name = "storageLocationId")]
        public Guid StorageLocationId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to preallocate virtual disk or not.
        /// </summary>
        [DataMember(
            Name = "preallocate")]
        public bool Preallocate { get; set; }
    }
}
