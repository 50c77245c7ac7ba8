using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents Esx auto-protected object,
    /// which could be e.g.: datacenter, cluster, resource pool, host or virtual machine.
    /// </summary>
    [Serializable]
    [DataContract(Name = "esxAutoProtectedObject", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxAutoProtectedObject
    {
        /// <summary>
        /// Gets or sets the object ID.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the unique, human-readable path.
        /// </summary>
        [DataMember(Name = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the IDs of virtual machines excluded from protection.
        /// </summary>
        [DataMember(Name = "ignoredVirtualMachines")]
        public StringCollection IgnoredVirtualMachines { get; set; }

        /// <summary>
        /// Throws InvalidCastException when obj is not an EsxAutoProtectedObject. Equality compares
        /// only Id, and the comparison is case-sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this == (EsxAutoProtectedObject)obj;
        }

        /// <summary>
        /// Throws NullReferenceException when Id is null. Two objects with null ids still compare
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator !=(EsxAutoProtectedObject left, EsxAutoProtectedObject right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Two null references are equal. A null and a non-null reference are not equal. Otherwise
        /// the ids are compared ordinally and case-sensitively; Path and the ignored list are not
        /// compared.
        /// </summary>
        public static bool operator ==(EsxAutoProtectedObject left, EsxAutoProtectedObject right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }

            return left.Id == right.Id;
        }
    }
}
