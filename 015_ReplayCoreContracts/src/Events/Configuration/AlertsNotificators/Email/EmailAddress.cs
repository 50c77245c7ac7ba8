/*
 * Serializable wrapper for one email address string whose equality is by exact value, so address
 * collections can compare and look up entries.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email
{
    [Serializable]
    [DataContract(Name = "emailAddress", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EmailAddress
    {
        [DataMember(Name = "address")]
        public string Address { get; set; }

        public override bool Equals(object obj)
        {
            var emailAddress = obj as EmailAddress;

            if (emailAddress == null)
            {
                return false;
            }

            // Ordinal comparison is case-sensitive, so "A@x" and "a@x" differ; two null addresses
            // are equal.
            return String.Equals(Address, emailAddress.Address, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // A null address hashes to 0, matching the null-equals-null case above.
            return Address == null ? 0 : Address.GetHashCode();
        }
    }
}
