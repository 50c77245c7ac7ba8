using System.Runtime.Serialization;

using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRemoteConnectionDescription", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]    
    public class O3ERemoteConnectionDescription
    {
        /// <summary>
        /// IP Address or name of repository host
        /// </summary>
        [DataMember(Name = "remoteHost")]        
        public string RemoteHost { get; set; }

        /// <summary>
        /// UserName unten whitch authentification must be done
        /// </summary>
        [DataMember(Name = "remoteUser")]
        public string RemoteUser { get; set; }

        /// <summary>
        /// Password unten whitch authentification must be done
        /// </summary>
        [DataMember(Name = "remotePassword")]
        public string RemotePassword { get; set; }

        /// <summary>
        /// TCP port what is used by remote repository host for internal communication
        /// </summary>
        [DataMember(Name = "remoteOstPort")]
        public uint RemoteOstPort { get; set; }

        /// <summary>
        /// TCP port what is used by remote repository host for internal communication
        /// </summary>
        [DataMember(Name = "remoteO3EPort")]
        public uint RemoteO3EPort { get; set; }

        /// <summary>
        /// TCP port what is used by remote host for replication   
        /// </summary>
        [DataMember(Name = "remoteReplicationPort")]
        public uint RemoteReplicationPort { get; set; }

        /// <summary>
        /// Imagename of repository
        /// </summary>
        [DataMember(Name = "remoteStorageGroup")]
        public string RemoteStorageGroup { get; set; }

        /// <summary>
        /// Devicename of repository
        /// </summary>
        [DataMember(Name = "remoteDevice")]
        public string RemoteDevice { get; set; }

        /// <summary>
        /// Sent along with the connection details; it may be null if the sender leaves it unset.
        /// </summary>
        [DataMember(Name = "lowLevelConfiguration")]
        public O3ELowLevelConfiguration LowLevelConfiguration { get; set; }
    }
}
