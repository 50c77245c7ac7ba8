/*
 * Holds the credentials for Oracle instances as one collection and gives the holder value
 * equality. Two holders are equal when their collections contain equal items in the same order,
 * and both operators route through object.Equals.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Represents The credentials mapping to the Oracle instances Guids
    /// </summary>
    [Serializable]
    [DataContract(Name = "oracleCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleCredentials
    {
        public OracleCredentials()
        {
            InstancesCredentials = new InstancesCredentialsCollection();
        }

        /// <summary>
        /// Credentials that enable us to locate and glean data from Oracle instances.
        /// </summary>
        [DataMember(Name = "oracleInstancesCredentials")]
        public InstancesCredentialsCollection InstancesCredentials { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so a derived instance never equals a base one.
            // The cast then selects the protected overload below rather than recursing into this
            // method.
            return obj.GetType() == GetType() && Equals((OracleCredentials) obj);
        }

        public override int GetHashCode()
        {
            // A null collection hashes to 0.
            if (InstancesCredentials == null)
            {
                return 0;
            }

            return InstancesCredentials.GetHashCode();
        }

        public static bool operator ==(OracleCredentials left, OracleCredentials right)
        {
            // object.Equals returns true for two nulls and false for one null; otherwise it calls
            // left.Equals(right), the override above.
            return Equals(left, right);
        }

        public static bool operator !=(OracleCredentials left, OracleCredentials right)
        {
            return !Equals(left, right);
        }

        protected bool Equals(OracleCredentials other)
        {
            // SequenceEqual compares item by item with each item's Equals, so order matters: [a,
            // b] and [b, a] differ.
            return InstancesCredentials.SequenceEqual(other.InstancesCredentials);
        }
    }
}
