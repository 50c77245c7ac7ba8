using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageLocations
{
    /// <summary>
    ///     Describes a specific storage location that is mapped as 
    ///     Hyper-V virtual disk folder.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "hyperVApplianceStorageLocation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A specific Hyper-V storage location")]
    public sealed class HyperVApplianceStorageLocation
        : VirtualApplianceStorageLocationBase
    {
        /// <summary>
        ///     Gets or sets the folder path property.
        /// </summary>
        [DataMember(
            Name = "folderPath")]
        [Description("A path to a physical folder on Hyper-V host")]
        public string FolderPath { get; set; }

        /// <summary>
        ///     Returns a <see cref="string"/> that represents the current object
        /// </summary>
        /// <returns>
        ///     The folder path.
        /// </returns>
        public override string ToString()
        {
            // The folder path is the string that base Equals compares case-insensitively, so equal
            // paths mean equal locations.
            return FolderPath;
        }

        /// <summary>
        ///     Calculates the hashcode for this storage location.
        /// </summary>
        /// <returns>
        ///     A 32-bit signed integer that is the hash code for the current 
        ///     object instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Starts from the base hash of Id and FriendlyName.
            var hashCode = base.GetHashCode();
            // A null or empty path adds nothing to the hash.
            if (!string.IsNullOrEmpty(FolderPath))
            {
                hashCode = (hashCode * 397) ^ FolderPath.GetHashCode();
            }
            return hashCode;
        }
    }
}
