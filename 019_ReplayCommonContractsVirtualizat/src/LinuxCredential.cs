namespace Replay.Common.Contracts.Virtualization
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// The credentials of a remote Linux machine.
    /// </summary>
    [DataContract(Name = "linuxCredential", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LinuxCredential : BaseCredentials
    {
        /// <summary>
        /// Host name.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }
}
