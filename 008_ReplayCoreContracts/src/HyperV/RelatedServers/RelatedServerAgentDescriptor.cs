/*
 * Describes an agent reached as a related server of a Hyper-V host, by adding the host name to a
 * protected-agent descriptor.
 */
namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    [DataContract(Name = "relatedServerAgentDescriptor", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RelatedServerAgentDescriptor : AgentDescriptor
    {
        [DataMember(Name = "hyperVHostName")]
        public string HyperVHostName { get; set; }

        /// <summary>
        /// Builds the related-server descriptor in two steps. The base protected-agent factory
        /// resolves the credentials, host, port and SSH port, with the password encrypted unless
        /// encryptPassword is false. Selected fields are then copied into a new instance. The port
        /// is passed only to the base factory, so it reaches the result only through the copied
        /// fields.
        /// </summary>
        public static RelatedServerAgentDescriptor GetRelatedServerAgentDescriptor(
                    AgentCredentials credentials,
                    string displayName,
                    string hostName,
                    string hyperVHostName,
                    uint port,
                    uint sshPort = AgentConstants.DefaultSshPort,
                    bool encryptPassword = true)
        {
            // This intermediate descriptor is used only as a source of values and is dropped after
            // the copy.
            AgentDescriptor protectedAgentDescriptor = AgentDescriptor.GetProtectedAgentDescriptor(
                                                                                    credentials, 
                                                                                    displayName, 
                                                                                    hostName, 
                                                                                    port, 
                                                                                    sshPort, 
                                                                                    encryptPassword);

            // Only the properties listed here are carried over, so any other AgentDescriptor
            // property stays at its default on the new object. The compound assignment sets the
            // RelatedServer flag on the intermediate descriptor and also assigns the combined
            // flags here, keeping any flags the base factory set.
            return new RelatedServerAgentDescriptor
                {
                    HostUri = protectedAgentDescriptor.HostUri,
                    HostName = protectedAgentDescriptor.HostName,
                    DisplayName = protectedAgentDescriptor.DisplayName,
                    AgentType = protectedAgentDescriptor.AgentType,
                    SshPort = protectedAgentDescriptor.SshPort,
                    MachineFlags = protectedAgentDescriptor.MachineFlags |= MachineFlags.RelatedServer,
                    HyperVHostName = hyperVHostName,
                    Credentials = protectedAgentDescriptor.Credentials,
                    MetadataCredentials = protectedAgentDescriptor.MetadataCredentials
                };
        }
    }
}
