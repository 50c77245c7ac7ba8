/*
 * Carries a core identifier and a map of agent identifiers, and gives the class value equality
 * over both. The hash combines the core id with an XOR of all map entries. The equality operator
 * first checks references for null, then compares hashes, and only then compares the maps pair by
 * pair through the private Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// created as a container for delivering the info about licensing mapping
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "replicationLicenseInfo")]
    public class ReplicationLicenseInfo
    {
        [DataMember(Name = "mappedCoreId")]
        public Guid MappedCoreId { get; set; }

        [DataMember(Name = "mappedAgentIdsMap")]
        public Dictionary<Guid, Guid> MappedAgentIdsMap { get; set; }

        public ReplicationLicenseInfo()
        {
            MappedAgentIdsMap = new Dictionary<Guid, Guid>();
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (core hash × 397) XOR (XOR of
            // entry hashes). XOR makes the result independent of entry order, and a null map
            // contributes 0.
            return MappedCoreId.GetHashCode() * 397 ^ (MappedAgentIdsMap != null ? MappedAgentIdsMap.Select(x => x.GetHashCode()).Aggregate(0, (x, y) => x ^ y) : 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ReplicationLicenseInfo);
        }

        public static bool operator ==(ReplicationLicenseInfo licenseInfoLeft, ReplicationLicenseInfo licenseInfoRight)
        {
            // Casting to object forces a reference comparison; using == on the typed arguments
            // would call this operator again and recurse.
            if((object)licenseInfoLeft == null && (object)licenseInfoRight == null)
            {
                return true;
            }

            if ((object)licenseInfoLeft == null || (object)licenseInfoRight == null)
            {
                return false;
            }

            // Unequal hashes rule out equality cheaply, before the full map comparison runs.
            if(licenseInfoLeft.GetHashCode() != licenseInfoRight.GetHashCode())
            {
                return false;
            }

            if(!licenseInfoLeft.Equals(licenseInfoRight))
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(ReplicationLicenseInfo licenseInfoLeft, ReplicationLicenseInfo licenseInfoRight)
        {
            return !(licenseInfoLeft == licenseInfoRight);
        }

        private bool Equals(ReplicationLicenseInfo other)
        {
            // This calls the overloaded operator, which returns from its null checks before it
            // reaches Equals, so it does not recurse.
            if(other == null)
            {
                return false;
            }

            // The maps are compared with SequenceEqual, which matches key-value pairs in their
            // enumeration order.
            if (MappedCoreId == other.MappedCoreId)
            {
                if (MappedAgentIdsMap == null)
                    return other.MappedAgentIdsMap == null;
                else
                    return MappedAgentIdsMap.SequenceEqual(other.MappedAgentIdsMap);
            }
            return false;
        }    
    }
}
