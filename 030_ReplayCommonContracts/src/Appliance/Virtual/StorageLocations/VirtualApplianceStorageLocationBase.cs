using Replay.ServiceHost.Contracts.Configuration;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageLocations
{
    /// <summary>
    ///     All storage locations share also an ability to store 
    ///     a friendly name.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HyperVApplianceStorageLocation))]
    [KnownType(typeof(EsxiApplianceStorageLocation))]
    [DataContract(
        Name = "virtualApplianceStorageLocationBase",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A base class for virtual appliance storage locations")]
    public abstract class VirtualApplianceStorageLocationBase
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="VirtualApplianceStorageLocationBase"/> class.
        /// </summary>
        protected VirtualApplianceStorageLocationBase()
        {
            // Each new instance gets a fresh Id. The serializer skips constructors, so a
            // deserialized location keeps the Id from the payload, or Guid.Empty if the element is
            // missing.
            Id = Guid.NewGuid();
        }
        #endregion

        /// <summary>
        ///     Gets or sets storage location unique identifier.
        /// </summary>
        [DataMember(
            Name = "id")]
        [Description("Storage location unique identifier")]
        public Guid Id { get; set; }
        
        /// <summary>
        ///     Gets or sets storage location friendly name which is visible to user.
        /// </summary>
        [DataMember(
            Name = "friendlyName")]
        [Description("Storage location friendly name which is visible to user")]
        public string FriendlyName { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether storage location is valid or not.
        /// </summary>
        [DataMember(
            Name = "isValid")]
        [Replay.ServiceHost.Contracts.Configuration.RegistrySerializerIgnore]
        [Description("Determines if storage location is valid")]
        public bool? IsValid { get; set; }


        /// <summary>
        ///     Calculates the hashcode for this storage location.
        /// </summary>
        /// <returns>
        ///     A 32-bit signed integer that is the hash code for the current 
        ///     object instance.
        /// </returns>
        public override int GetHashCode()
        {
            // This starts from a fixed seed, not from object.GetHashCode, so that two instances
            // with the same field values hash alike.
            var hashCode = 0;
            // Id is always mixed in, even when it is Guid.Empty.
            hashCode = (hashCode * 397) ^ Id.GetHashCode();
            // A null or empty FriendlyName is left out of the hash.
            if(!string.IsNullOrEmpty(FriendlyName))
            {
                hashCode = (hashCode * 397) ^ FriendlyName.GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        ///     Assesses equality based on ID, friendly name or string representation equality.
        /// </summary>
        /// <param name="obj">An object to be tested for equality.</param>
        /// <returns>True if objects are equal and false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Any subclass compares with any other subclass, so a Hyper-V location and an ESXi
            // location can be found equal.
            var other = obj as VirtualApplianceStorageLocationBase;
            if (other == null)
            {
                // Null and unrelated types are never equal.
                return false;
            }
            // Any one match is enough: the same Id, the same FriendlyName ignoring case, or the
            // same ToString ignoring case. A FriendlyName that is not set matches no other.
            return other.Id.Equals(Id) ||
                   (FriendlyName != null && string.Equals(other.FriendlyName, FriendlyName, StringComparison.OrdinalIgnoreCase)) ||
                   string.Equals(other.ToString(), ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
