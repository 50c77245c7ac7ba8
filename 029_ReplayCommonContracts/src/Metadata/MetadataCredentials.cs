/*
 * Wire contract that groups a default, Exchange, SQL and Oracle credential set, any of which is
 * left out of the serialized output when null. Equality, through the operators and both Equals
 * overloads, compares DefaultCredentials, ExchangeCredentials and SqlCredentials with those types'
 * own == operators. GetHashCode combines the same three members.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Common.Contracts.Metadata
{
    [Serializable]
    [DataContract(
        Name = "credentialsDescriptor",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class MetadataCredentials
    {
        [DataMember(Name = "defaultCredentials", EmitDefaultValue = false)]
        public BaseCredentials DefaultCredentials { get; set; }

        [DataMember(Name = "exchangeCredentials", EmitDefaultValue = false)]
        public BaseCredentials ExchangeCredentials { get; set; }

        [DataMember(Name = "sqlCredentials", EmitDefaultValue = false)]
        public SqlCredentials SqlCredentials { get; set; }

        [DataMember(Name = "oracleCredentials", EmitDefaultValue = false)]
        public OracleCredentials OracleCredentials { get; set; }

        public static bool operator ==(MetadataCredentials firstArg, MetadataCredentials secondArg)
        {
            // Same instance, or both null, counts as equal before any member is read.
            if (ReferenceEquals(firstArg, secondArg))
            {
                return true;
            }

            // Casting to object makes these null tests reference checks instead of calls back into
            // this operator.
            if (((object) firstArg == null) || ((object) secondArg == null))
            {
                return false;
            }

            return (firstArg.DefaultCredentials == secondArg.DefaultCredentials) &&
                   (firstArg.ExchangeCredentials == secondArg.ExchangeCredentials) &&
                   (firstArg.SqlCredentials == secondArg.SqlCredentials);
        }

        public static bool operator !=(MetadataCredentials firstArg, MetadataCredentials secondArg)
        {
            return !(firstArg == secondArg);
        }

        #region Equality members

        public override bool Equals (object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The test below goes through the overloaded ==, whose ReferenceEquals path gives true
            // only when credential is null, so a non-matching type returns false.
            MetadataCredentials credential = obj as MetadataCredentials;

            if (credential == null)
            {
                return false;
            }

            return (DefaultCredentials == credential.DefaultCredentials) &&
                   (ExchangeCredentials == credential.ExchangeCredentials) &&
                   (SqlCredentials == credential.SqlCredentials);
        }

        public bool Equals (MetadataCredentials obj)
        {
            if (obj == null)
            {
                return false;
            }

            return (DefaultCredentials == obj.DefaultCredentials) &&
                   (ExchangeCredentials == obj.ExchangeCredentials) &&
                   (SqlCredentials == obj.SqlCredentials);
        }

        public override int GetHashCode ()
        {
            // XOR of the hashes of the non-null members; with all three null the result is 0.
            int hash = 0;

            if (DefaultCredentials != null)
            {
                hash ^= DefaultCredentials.GetHashCode();
            }

            if (ExchangeCredentials != null)
            {
                hash ^= ExchangeCredentials.GetHashCode();
            }

            if (SqlCredentials != null)
            {
                hash ^= SqlCredentials.GetHashCode();
            }

            return hash;
        }

        #endregion
    }

}
