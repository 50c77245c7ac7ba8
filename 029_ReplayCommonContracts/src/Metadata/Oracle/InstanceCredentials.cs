/*
 * Holds the connection settings for one Oracle instance on top of the fields in BaseCredentials,
 * and gives the type value equality. Equals first calls BaseCredentials.Equals and then compares
 * host, port, SID, service name, TNS alias and the Windows authentication flag. GetHashCode
 * combines the base hash with the same six fields.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleInstanceCredentials", Namespace = Constants.ManagementApiContractNamespace)]
    [Serializable]
    public class InstanceCredentials : BaseCredentials
    {
        [DataMember(Name = "instanceSid")]
        public string InstanceSid { get; set; }

        [DataMember(Name = "instanceServiceName")]
        public string InstanceServiceName { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "tnsNetworkAlias")]
        public string TnsNetworkAlias { get; set; }

        [DataMember(Name = "useWindowsAuthentication")]
        public bool UseWindowsAuthentication { get; set; }

        public override bool Equals(Object obj)
        {
            // A null argument or an object of any other type fails the cast and produces false. A
            // subclass instance passes the cast.
            var otherInstanceCredentials = obj as InstanceCredentials;

            if (otherInstanceCredentials == null)
            {
                return false;
            }

            // The static object.Equals used here returns true when both strings are null, so two
            // unset SIDs count as a match. Port and the flag are boxed before they are compared.
            return base.Equals(otherInstanceCredentials)
                && Equals(this.HostName, otherInstanceCredentials.HostName)
                && Equals(this.Port, otherInstanceCredentials.Port)
                && Equals(this.InstanceSid, otherInstanceCredentials.InstanceSid)
                && Equals(this.InstanceServiceName, otherInstanceCredentials.InstanceServiceName)
                && Equals(this.TnsNetworkAlias, otherInstanceCredentials.TnsNetworkAlias)
                && Equals(this.UseWindowsAuthentication, otherInstanceCredentials.UseWindowsAuthentication);
        }

        public override int GetHashCode()
        {
            // Each field hash is XORed in, and a null string adds 0. Equal objects therefore get
            // equal hashes for these fields, because null compares equal only to null.
            return base.GetHashCode()
                   ^ (InstanceSid != null ? InstanceSid.GetHashCode() : 0)
                   ^ (InstanceServiceName != null ? InstanceServiceName.GetHashCode() : 0)
                   ^ UseWindowsAuthentication.GetHashCode()
                   ^ (HostName != null ? HostName.GetHashCode() : 0)
                   ^ Port.GetHashCode()
                   ^ (TnsNetworkAlias != null ? TnsNetworkAlias.GetHashCode() : 0);
        }
    }
}
