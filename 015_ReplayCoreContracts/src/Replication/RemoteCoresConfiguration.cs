/*
 * Groups the configurations of known remote master cores and remote slave cores, each in a
 * dictionary keyed by the core's Guid, for data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "remoteCoresConfiguration", Namespace = Constants.ManagementNamespace)]
    public class RemoteCoresConfiguration
    {
        /// <summary>
        /// Both dictionaries start empty, and their setters are private, so callers add or remove
        /// entries rather than replacing the dictionaries.
        /// </summary>
        public RemoteCoresConfiguration()
        {
            Masters = new Dictionary<Guid, RemoteMasterCoreConfiguration>();
            Slaves = new Dictionary<Guid, RemoteSlaveCoreConfiguration>();
        }

        /// <summary>
        /// Collection of remote master core configurations.
        /// </summary>
        [DataMember(Name = "masters")]
        public Dictionary<Guid, RemoteMasterCoreConfiguration> Masters { get; private set; }

        /// <summary>
        /// Collection of remote slave cores configurations.
        /// </summary>
        [DataMember(Name = "slaves")]
        public Dictionary<Guid, RemoteSlaveCoreConfiguration> Slaves { get; private set; }
    }
}
