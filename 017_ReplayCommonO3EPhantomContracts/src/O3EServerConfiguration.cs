namespace Replay.Common.O3E.Phantom.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A repository server: where it stands, its operating system and the administrator who logs
    /// on to it.
    /// </summary>
    [DataContract(Name = "o3eServerConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServerConfiguration
    {
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "osPort")]
        public uint OSPort { get; set; }

        [DataMember(Name = "operationSystem")]
        public OSType OperationSystem { get; set; }

        [DataMember(Name = "adminUserName")]
        public string AdminUserName { get; set; }

        [DataMember(Name = "adminPassword")]
        public string AdminPassword { get; set; }
    }
}
