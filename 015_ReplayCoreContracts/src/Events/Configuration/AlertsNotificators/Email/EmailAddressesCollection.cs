/*
 * Serializable list of email addresses whose equality ignores item order, letting two recipient
 * lists holding the same addresses compare equal.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email
{
    [Serializable]
    [CollectionDataContract(Name = "emailAddressesCollection", Namespace = "http://ralridor.com/management/api/2010/05", ItemName = "emailAddress")]
    public class EmailAddressesCollection : Collection<EmailAddress>
    {
        public override bool Equals(object obj)
        {
            var emailAddressesCollection = obj as EmailAddressesCollection;

            if (emailAddressesCollection == null)
            {
                return false;
            }

            // Same instance short-circuits before the per-item scan.
            if (ReferenceEquals(this, emailAddressesCollection))
            {
                return true;
            }

            // Equal when counts match and each item is found in the other by EmailAddress.Equals;
            // [a,a,b] and [a,b,b] therefore compare equal.
            return (Count == emailAddressesCollection.Count) && this.All(emailAddressesCollection.Contains);
        }

        public override int GetHashCode()
        {
            // XOR of item hashes ignores order, so it agrees with Equals; null items contribute 0.
            return this.Aggregate(0, (current, item) => current ^ (item != null ? item.GetHashCode() : 0));
        }
    }
}
