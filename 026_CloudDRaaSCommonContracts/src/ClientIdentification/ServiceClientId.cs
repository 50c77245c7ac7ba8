/*
 * Identifies one client's connection to one service endpoint and gives it value equality, so it
 * can key dictionaries. Equality and hashing use the same four parts: the client id, the service
 * name compared case-insensitively, the listener type and the preferred node number. ServiceKey
 * and ClientKey build string keys with ':', '/' and '-' removed.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.ClientIdentification
{
    [DataContract]
    public class ServiceClientId
    {
        public ServiceClientId()
        {
            // New instances start at -1 rather than the int default 0, and this value takes part
            // in equality and hashing.
            PreferredNodeNumber = -1;
        }

        [DataMember]
        public ClientId ClientId { get; set; }

        [DataMember]
        public string ServiceFullName { get; set; }

        [DataMember]
        public ListenerOptions CommunicationType { get; set; }

        [DataMember]
        public int PreferredNodeNumber { get; set; }

        public string ServiceKey
        {
            // Example: NetTcpInternal with the service name "fabric:/Services/Commands" gives
            // "NetTcpInternal|fabricServicesCommands"; the '|' separator is kept.
            get { return string.Format(CultureInfo.InvariantCulture, "{0}|{1}", CommunicationType.ToString(), ServiceFullName).Replace(":", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty); }
        }

        public string ClientKey
        {
            get { return ClientId.ToString().Replace(":", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty); }
        }

        public static bool operator ==(ServiceClientId left, ServiceClientId right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }

            // The reference and null checks come first, so two nulls compare equal and one null
            // compares unequal without any member access.
            return left.ClientId == right.ClientId &&
                   string.Equals(right.ServiceFullName, left.ServiceFullName, StringComparison.OrdinalIgnoreCase) &&
                   left.CommunicationType == right.CommunicationType &&
                   left.PreferredNodeNumber == right.PreferredNodeNumber;
        }

        public static bool operator !=(ServiceClientId left, ServiceClientId right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // This null test goes through the overloaded == operator, which checks references
            // before members.
            ServiceClientId right = obj as ServiceClientId;
            if (right == null)
            {
                return false;
            }

            return ClientId.Equals(right.ClientId) &&
                   string.Equals(ServiceFullName, right.ServiceFullName, StringComparison.OrdinalIgnoreCase) &&
                   CommunicationType == right.CommunicationType &&
                   PreferredNodeNumber == right.PreferredNodeNumber;
        }

        public override int GetHashCode()
        {
            // Hashes the service name with OrdinalIgnoreCase, so names that differ only in case,
            // which Equals treats as equal, also hash the same.
            return ClientId.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ServiceFullName) ^ CommunicationType.GetHashCode() ^ PreferredNodeNumber;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", ClientId.ToString(), ServiceFullName);
        }
    }
}
