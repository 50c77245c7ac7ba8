/*
 * Configuration that is kept for a remote master core. It extends the common core fields with the
 * client certificate thumbprint, pairing state and request settings, contact fields, a per-agent
 * status collection and a creation date. The creation date is stored as an invariant-culture
 * string, which is marked as an encrypted configuration item. CreatedDate parses that string on
 * its first call and caches the result for the life of the instance.
 */
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts.Replication.Status;
using Replay.ServiceHost.Contracts.Configuration;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "remoteMasterCoreConfiguration", Namespace = Constants.ManagementNamespace)]
    public class RemoteMasterCoreConfiguration : RemoteCoreConfiguration
    {
        /// <summary>
        /// Creates the pairing request and agent collections empty, so a configuration built in
        /// code never starts with them null.
        /// </summary>
        public RemoteMasterCoreConfiguration()
        {
            PairingRequestConfiguration = new ReplicationPairingRequestConfiguration();
            Agents = new RemoteCoreAgentInfoStatusCollection();
            CreatedDateString = DateTime.Now.ToString(CultureInfo.InvariantCulture); // generate default value
        }

        /// <summary>
        /// The thumbprint for the client certificate which the master will present to the slave as proof of its identity.
        /// </summary>
        [DataMember(Name = "clientCertificateThumbprint")]
        public string ClientCertificateThumbprint { get; set; }

        [DataMember(Name = "wasRequested")]
        public bool WasRequested { get; set; }

        [DataMember(Name = "state")]
        public ReplicationPairingState State { get; set; }

        [DataMember(Name = "pairingRequestConfiguration")]
        public ReplicationPairingRequestConfiguration PairingRequestConfiguration { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "customerId")]
        public string CustomerId { get; set; }

        [DataMember(Name = "comments")]
        public string Comments { get; set; }

        [DataMember(Name = "agents")]
        public RemoteCoreAgentInfoStatusCollection Agents { get; set; }

        /// <summary>
        /// Not a data member, so it holds only the parsed date for this instance and is never
        /// persisted.
        /// </summary>
        private System.Lazy<DateTime> _createdDateTime;
        [DataMember(Name = "createdDate"), EncryptedConfigurationItem]
        public string CreatedDateString { get; private set; }

        /// <summary>
        /// On the first call, builds a Lazy that parses CreatedDateString with the invariant
        /// culture, matching the format the constructor writes. If parsing fails, for example on a
        /// null or malformed string, the first evaluation falls back to the current local time.
        /// Every later call returns that same cached value, even if the string changes afterwards.
        /// </summary>
        public DateTime CreatedDate()
        {
            if (_createdDateTime == null)
            {
                _createdDateTime = new Lazy<DateTime>(() =>
                {
                    DateTime createdDate;
                    if (!DateTime.TryParse(CreatedDateString,
                                          CultureInfo.InvariantCulture,
                                          DateTimeStyles.None,
                                          out createdDate))
                    {
                        createdDate = DateTime.Now;
                    }

                    return createdDate;
                });
            }

            return _createdDateTime.Value;
        }
    }
}
