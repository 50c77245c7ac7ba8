namespace Replay.Common.O3E.Phantom.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Where and as whom to reach a repository server.
    /// </summary>
    [DataContract(Name = "o3eCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3ECredentials
    {
        [DataMember(Name = "host")]
        public string Host { get; set; }

        [DataMember(Name = "user")]
        public string User { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "ostPort")]
        public uint OstPort { get; set; }

        [DataMember(Name = "o3eRemotePort")]
        public uint O3ERemotePort { get; set; }

        [DataMember(Name = "ostReplicationPort")]
        public uint OstReplicationPort { get; set; }
    }
}
