using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Base type for configurations of paired cores. The KnownType attributes let both subclasses
    /// deserialize through the base, so a new subclass needs its own KnownType entry.
    /// </summary>
    [Serializable]
    [DataContract(Name = "remoteCoreConfiguration", Namespace = Constants.ManagementNamespace)]
    [KnownType(typeof(RemoteSlaveCoreConfiguration))]
    [KnownType(typeof(RemoteMasterCoreConfiguration))]
    public abstract class RemoteCoreConfiguration
    {
        /// <summary>
        /// Identification of the Core.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// The name of the Core.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// A value representing if the Core supports repository only mode.
        /// </summary>
        [DataMember(Name = "isReplicationOnlyRepositorySupported")]
        public bool IsReplicationOnlyRepositorySupported { get; set; }
    }
}
