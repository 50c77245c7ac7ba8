using System;
using System.Globalization;
using Replay.Common.Contracts.Metadata;
using System.Runtime.Serialization;
using Replay.Core.Contracts.HyperV.RelatedServers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.VolumeGroups;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// The AgentDescriptor data contract. Used to add new agents.
    /// </summary>
    [DataContract(Name = "agentDescriptor", Namespace = ServiceNS.ManagementService)]
    [KnownType(typeof(RelatedServerAgentDescriptor))]
    [Serializable]
    public class AgentDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentDescriptor"/> class.
        /// </summary>
        public AgentDescriptor()
        {
            // DataContractSerializer does not run constructors. A deserialized descriptor whose
            // payload lacks sshPort ends up with 0, not the default.
            SshPort = AgentConstants.DefaultSshPort;
        }

        /// <summary>
        /// Id of the agent
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// URI of the host where agent is running.
        /// </summary>
        [DataMember(Name = "hostUri")]
        public Uri HostUri { get; set; }

        /// <summary>
        /// Name of the host where agent is running
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Display name of the host
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Agent credentials
        /// </summary>
        [DataMember(Name = "credentials")]
        public AgentCredentials Credentials { get; set; }

        /// <summary>
        /// Metadata credentials used for agent metadata gathering
        /// </summary>
        [DataMember(Name = "metadataCredentials", EmitDefaultValue = false)]
        public MetadataCredentials MetadataCredentials { get; set; }

        /// <summary>
        /// Type of the added agent
        /// </summary>
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        /// <summary>
        /// Flags of the agent machine.
        /// </summary>
        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }

        /// <summary>
        /// SSH port of the host where agent is running
        /// </summary>
        [DataMember(Name = "sshPort")]
        public uint SshPort { get; set; }

        /// <summary>
        /// Factory method to create agent descriptor for protected agent.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Protected agent machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetProtectedAgentDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.Protected, credentials, displayName, hostName, port,
                MachineFlags.Agent, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for cluster node agent.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Cluster node machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetClusterNodeDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.ClusterNode, credentials, displayName, hostName, port,
                MachineFlags.Agent | MachineFlags.ClusterNode, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for cluster agent.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Cluster machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetClusterDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.Cluster, credentials, displayName, hostName, port,
                MachineFlags.Agent | MachineFlags.Cluster, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for ESX server.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// ESX server machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetEsxServerDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.EsxServer, credentials, displayName, hostName, port,
                MachineFlags.EsxServer, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for ESX virtual machine.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// ESX virtual machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetEsxVirtualMachineDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.EsxVirtualMachine, credentials, displayName, hostName, port,
                MachineFlags.EsxVirtualMachine, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for Hyper-V server.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Hyper-V server machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetHyperVServerDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.HyperVServer, credentials, displayName, hostName,
                port, MachineFlags.HyperVServer, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for Hyper-V virtual machine.
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Hyper-V virtual machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetHyperVVirtualMachineDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.HyperVVirtualMachine, credentials, displayName, hostName,
                port, MachineFlags.HyperVVirtualMachine, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for Hyper-V cluster node server.
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">Hyper-V cluster node machine name. You can use an IP address here.
        /// Is used to generate HostUri.</param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetHyperVClusterNodeDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
             // AgentType stays HyperVServer here. Only the ClusterNode flag marks the machine as a
             // cluster node.
             return GetAgentDescriptor(AgentType.HyperVServer, credentials, displayName, hostName,
                port, MachineFlags.ClusterNode | MachineFlags.HyperVServer, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for Failover node agent.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Failover node agent machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetFailoverDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags = MachineFlags.Agent,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            // The caller chooses the flags, which default to Agent alone.
            return GetAgentDescriptor(AgentType.Failover, credentials, displayName, hostName, port, machineFlags,
                sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for Replicated node agent.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Replicated node agent machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetReplicatedDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags = MachineFlags.Agent,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.Replicated, credentials, displayName, hostName, port,
                machineFlags, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for failover of replicated machine
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Failover node agent machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetPendingFailoverDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags = MachineFlags.Agent,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.PendingFailover, credentials, displayName, hostName, port, machineFlags,
                sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for backup
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Backup machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetBackupDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags = MachineFlags.Agent,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.Backup, credentials, displayName, hostName, port, machineFlags, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor for physical machine which contains recovery points only
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Agent machine name. You can use an IP address here.
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetRecoveryPointsOnlyDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags = MachineFlags.Agent,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            return GetAgentDescriptor(AgentType.RecoveryPointsOnly, credentials, displayName, hostName, port, machineFlags, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Factory method to create agent descriptor with don't specified agent type.
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="displayName">Protected agent display name. Optional, if it is null or empty <paramref name="hostName"/> will be used as display name.</param>
        /// <param name="hostName">
        /// Agent machine name or IP address
        /// Is used to generate HostUri.
        /// </param>
        /// <param name="port">Agent port.</param>
        public static AgentDescriptor GetEmptyDescriptor(
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            // Uses AgentType.Unknown and MachineFlags.None, so no role is implied.
            return GetAgentDescriptor(AgentType.Unknown, credentials, displayName, hostName,
                port, MachineFlags.None, sshPort, encryptPassword: encryptPassword);
        }

        /// <summary>
        /// Clone the descriptor without credentials
        /// </summary>
        /// <returns>AgentDescriptor</returns>
        public AgentDescriptor CloneWithoutCredentials()
        {
            // SshPort is copied, so the clone keeps this instance's port rather than the
            // constructor default.
            return new AgentDescriptor
            {
                Id = this.Id,
                HostUri = this.HostUri,
                HostName = this.HostName,
                DisplayName = this.DisplayName,
                Credentials = null,
                MetadataCredentials = null,
                AgentType = this.AgentType,
                MachineFlags = this.MachineFlags,
                SshPort = this.SshPort
            };
        }

        /// <summary>
        /// Clone the descriptor with new host name
        /// </summary>
        /// <returns>AgentDescriptor</returns>
        public AgentDescriptor CloneWithNewHostName(string newHostName)
        {
            // UriBuilder keeps the scheme, port and path and replaces only the host. It throws if
            // HostUri is null.
            var uriBuilder = new UriBuilder(this.HostUri);
            uriBuilder.Host = newHostName;

            // HostName takes the new host name, and MachineFlags and SshPort are carried over.
            // The credential objects are shared with this instance, not copied.
            return new AgentDescriptor
            {
                Id = this.Id,
                HostUri = uriBuilder.Uri,
                HostName = newHostName,
                DisplayName = this.DisplayName,
                Credentials = this.Credentials,
                MetadataCredentials = this.MetadataCredentials,
                AgentType = this.AgentType,
                MachineFlags = this.MachineFlags,
                SshPort = this.SshPort,
            };
        }

        /// <summary>
        /// Clone the descriptor together with its credentials
        /// </summary>
        /// <returns>AgentDescriptor</returns>
        public AgentDescriptor Clone()
        {
            // Start from a credential-free copy, then attach fresh credential objects, so the
            // clone never shares them with the source.
            AgentDescriptor result = this.CloneWithoutCredentials();

            // copy credentials and set obfuscated passwords 
            if (this.Credentials != null)
                result.Credentials = new AgentCredentials(this.Credentials);

            // copy metadata credentials and set obfuscated passwords 
            if (this.MetadataCredentials != null && MetadataCredentials.DefaultCredentials != null)
                result.MetadataCredentials = new MetadataCredentials
                {
                    DefaultCredentials = new BaseCredentials(this.MetadataCredentials.DefaultCredentials, true)
                };

            return result;
        }

        /// <summary>
        /// Shared body of all factory methods. credentials must not be null, because its members
        /// are read unconditionally.
        /// </summary>
        private static AgentDescriptor GetAgentDescriptor(AgentType agentType,
            AgentCredentials credentials,
            string displayName,
            string hostName,
            uint port,
            MachineFlags machineFlags,
            uint sshPort = AgentConstants.DefaultSshPort,
            bool encryptPassword = true)
        {
            // The display name falls back to the host name. For example, displayName "" with
            // hostName "srv01" gives DisplayName "srv01".
            var result = new AgentDescriptor
            {
                HostUri = GetAgentUri(hostName, port),
                HostName = hostName,
                DisplayName = string.IsNullOrEmpty(displayName) ? hostName : displayName,
                AgentType = agentType,
                SshPort = sshPort,
                MachineFlags = machineFlags
            };

            // decide which type of credentials is used and add to descriptor only one type
            if (credentials.CredentialsAccountId != Guid.Empty)
            {
                // An account id takes precedence over a user name. Only the id is kept, and no
                // user name or password is copied.
                result.Credentials = new AgentCredentials
                {
                    CredentialsAccountId = credentials.CredentialsAccountId
                };
            }
            else if (!string.IsNullOrEmpty(credentials.UserName))
            {
                // Used only when there is no account id. If there is neither an account id nor a
                // user name, Credentials stays null and no metadata credentials are created.
                result.Credentials = new AgentCredentials
                {
                    UserName = credentials.UserName
                };
                // With encryption on, the plain value is passed through PasswordDecrypted.
                // Otherwise the stored Password value is copied as it is.
                if (encryptPassword)
                {
                    result.Credentials.PasswordDecrypted = credentials.PasswordDecrypted;
                }
                else
                {
                    result.Credentials.Password = credentials.Password;
                }
            }

            // apply common rules for any type of credentials
            if (result.Credentials != null)
            {
                // Set before the metadata credentials are built, so both copies agree on how the
                // password is handled.
                result.Credentials.EncryptPassword = encryptPassword;

                // Metadata credentials always mirror the agent credentials chosen above.
                result.MetadataCredentials = new MetadataCredentials
                {
                    DefaultCredentials = new BaseCredentials(result.Credentials, encryptPassword)
                };
            }

            return result;
        }

        private static Uri GetAgentUri(string agentHostName, uint agentPort)
        {
            var builder = new UriBuilder(Uri.UriSchemeHttps, agentHostName, (int)agentPort, String.Format(CultureInfo.InvariantCulture, "{0}/api/agent/", "ralridor"));
            return builder.Uri;
        }
    }
}
