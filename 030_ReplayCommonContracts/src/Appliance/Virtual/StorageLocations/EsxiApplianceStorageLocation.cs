using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageLocations
{
    /// <summary>
    ///     Describes a specific storage location that is mapped as 
    ///     ESXi datastore.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "esxiApplianceStorageLocation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A specific ESXi storage location")]
    public sealed class EsxiApplianceStorageLocation
        : VirtualApplianceStorageLocationBase
    {
        /// <summary>
        ///     Gets or sets the storage location unique identifier.
        /// </summary>
        [DataMember(
            Name = "datastoreId")]
        [Description("A unique datastore identifier")]
        public string DatastoreId { get; set; }

        /// <summary>
        ///     Gets or sets storage location unique name.
        /// </summary>
        [DataMember(
            Name = "datastoreName")]
        [Description("A unique datastore name")]
        public string DatastoreName { get; set; }

        /// <summary>
        ///     Returns a <see cref="string"/> that represents the current object
        /// </summary>
        /// <returns>
        ///     The datastore identifier.
        /// </returns>
        public override string ToString()
        {
            // Returns the identifier rather than the name. The base Equals compares ToString
            // results case-insensitively, so two locations with the same DatastoreId count as
            // equal.
            return DatastoreId;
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
            // Begins from the base hash, which already mixes in Id and FriendlyName.
            var hashCode = base.GetHashCode();

            // A null or empty identifier is left out, so both give the same hash.
            if (!string.IsNullOrEmpty(DatastoreId))
            {
                // The multiply-by-397-and-xor step makes the result depend on the order in which
                // fields are mixed.
                hashCode = (hashCode * 397) ^ DatastoreId.GetHashCode();
            }

            // Same rule for the name: null and empty contribute nothing.
            if (!string.IsNullOrEmpty(DatastoreName))
            {
                hashCode = (hashCode * 397) ^ DatastoreName.GetHashCode();
            }
            return hashCode;
        }
    }
}
