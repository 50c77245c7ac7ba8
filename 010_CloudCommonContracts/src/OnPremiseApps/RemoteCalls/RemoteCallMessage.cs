namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Commands;

    /// <summary>
    /// Data contract of remote call message.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class RemoteCallMessage : CommandMessage
    {
        /// <summary>
        /// Gets or sets <see cref="RemoteCallRequest"/>.
        /// </summary>
        [DataMember]
        public RemoteCallRequest RemoteCallRequest { get; set; }
    }
}
