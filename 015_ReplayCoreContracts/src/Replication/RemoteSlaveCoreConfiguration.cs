/*
 * Configuration that is kept for a remote slave core. It extends the common core fields with the
 * core's Uri, a cache lifetime, pairing status, a replication policy and a creation date. The
 * creation date is stored as an invariant-culture string marked as an encrypted configuration
 * item. CreatedDate parses that string once per instance and caches the result.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "remoteSlaveCoreConfiguration", Namespace = Constants.ManagementNamespace)]
    public class RemoteSlaveCoreConfiguration : RemoteCoreConfiguration
    {
        /// <summary>
        /// Five-minute lifetime that the constructor assigns to CacheLifetime when a configuration
        /// is created in code.
        /// </summary>
        private static readonly TimeSpan DefaultCacheLifetime = TimeSpan.FromMinutes(5);

        public RemoteSlaveCoreConfiguration()
        {
            CacheLifetime = DefaultCacheLifetime;
            PairingStatus = new ReplicationPairingStatus();
            Policy = new ReplicationPolicy();
            CreatedDateString = DateTime.Now.ToString(CultureInfo.InvariantCulture); // generate default value
        }

        [DataMember(Name = "cacheLifetime")]
        public TimeSpan CacheLifetime { get; set; }

        [DataMember(Name = "uri")]
        public Uri Uri { get; set; }

        [DataMember(Name = "pairingStatus")]
        public ReplicationPairingStatus PairingStatus { get; set; }

        [DataMember(Name = "wasRequested")]
        public bool WasRequested { get; set; }

        [DataMember(Name = "policy")]
        public ReplicationPolicy Policy { get; set; }

        private System.Lazy<DateTime> _createdDateTime;
        [DataMember(Name = "createdDate"), EncryptedConfigurationItem]
        public string CreatedDateString { get; private set; }

        /// <summary>
        /// Parses CreatedDateString with the invariant culture on the first call, falling back to
        /// the current local time if the string is null or unparsable. Later calls return the
        /// cached result from that first call, even if the string is changed later.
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
