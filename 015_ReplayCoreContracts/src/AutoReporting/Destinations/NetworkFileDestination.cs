/*
 * A file destination that adds a user name and a password to the inherited path; both are
 * serialized as data members.
 */
namespace Replay.Core.Contracts.AutoReporting.Destinations
{
    using System;
    using System.Runtime.Serialization;

    using Replay.ServiceHost.Contracts.Configuration;

    [Serializable]
    [DataContract(Name = "networkFileDestination", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class NetworkFileDestination : FileDestination
    {
        [DataMember(Name = "userName")]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Tagged EncryptedConfigurationItem as well as DataMember, so it is still written under
        /// the name password.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public string Password
        {
            get;
            set;
        }
    }
}
