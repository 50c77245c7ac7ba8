/*
 * Holds what is needed to call the replay engine back. That means its IPv4 address stored as a
 * number and a port, plus the domain, user name, password and security provider used to
 * authenticate. A flag asks for the address to be determined automatically instead.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Sql
{
    [DataContract(Name = "replayEngineCallbackInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplayEngineCallbackInfo
    {
        [DataMember(Name = "replayEngineIpv4Address")]
        public uint ReplayEngineIpv4Address { get; set; }

        [DataMember(Name = "replayEnginePort")]
        public uint ReplayEnginePort { get; set; }

        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "securityProvider")]
        public string SecurityProvider { get; set; }

        /// <summary>
        /// When this member is absent from the message, it reads as false.
        /// </summary>
        [DataMember(Name = "automaticallyDetermineReplayEngineAddress", IsRequired = false)]
        public bool AutomaticallyDetermineReplayEngineAddress { get; set; }
    }
}
