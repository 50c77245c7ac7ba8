using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;

namespace Replay.Common.Contracts.Appliance.Virtual
{
    /// <summary>
    ///     Defines basic settings of virtual appliances.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "virtualApplianceConfiguration",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualApplianceConfiguration
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="VirtualApplianceConfiguration" /> class.
        /// </summary>
        public VirtualApplianceConfiguration()
        {
            // Starts empty so locations can be added right away. AccountInformation has no default
            // and stays null until set.
            StorageLocations = new VirtualApplianceStorageLocationsCollection();
        }
        #endregion

        /// <summary>
        ///     Gets or sets hypervisor credentials settings.
        /// </summary>
        [DataMember(
            Name = "accountInformation")]
        public HypervisorAccountInformation AccountInformation { get; set; }

        /// <summary>
        ///     Gets or sets storage locations settings.
        /// </summary>
        [DataMember(
            Name = "storageLocations")]
        public VirtualApplianceStorageLocationsCollection StorageLocations { get; set; }
    }
}
