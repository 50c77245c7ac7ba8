using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Contains properties that can be set on agent when its created by protecting
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentProtectionSettings", Namespace = ManagementApi.Namespace)]
    public class AgentProtectionSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentProtectionSettings"/> class.
        /// </summary>
        public AgentProtectionSettings()
        {
            // Starts with default credentials so that code reading
            // MetadataCredentials.DefaultCredentials on a freshly built instance finds an object.
            // A deserialized instance skips this constructor, so it can lack both this object and
            // the grouping default.
            MetadataCredentials = new MetadataCredentials
                                      {
                                          DefaultCredentials = new BaseCredentials()
                                      };
            // Volume grouping is on by default for instances built in code. A bool absent from
            // deserialized data stays false, because the constructor does not run.
            IsVolumeGroupingEnabled = true;
        }

        /// <summary>
        /// Gets or sets display name of agent
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the Uri to the agent
        /// </summary>
        [DataMember(Name = "hostUri")]
        public Uri HostUri { get; set; }

        /// <summary>
        /// Gets or sets credentials used to pair and if called UnattendedPairToAgent is stored in the core
        /// </summary>
        [DataMember(Name = "credentials")]
        public AgentCredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets user specified tags on the agent.
        /// </summary>
        [DataMember(Name = "tags")]
        public string Tags { get; set; }

        /// <summary>
        /// Gets or sets the thumbprint of the agents ssl server certificate
        /// </summary>
        [DataMember(Name = "serverCertificateThumbprint")]
        public string ServerCertificateThumbprint { get; set; }

        /// <summary>
        /// Gets or sets the certificate used as a client certificate for certificate authentication
        /// Base 64 PKCS12.
        /// </summary>
        [DataMember(Name = "clientCertificate", EmitDefaultValue = false)]
        public string ClientCertificate { get; set; }

        /// <summary>
        /// Gets or sets the thumbprint for <see cref="ClientCertificate"/>
        /// </summary>
        [DataMember(Name = "clientCertificateThumbprint")]
        public string ClientCertificateThumbprint { get; set; }

        /// <summary>
        /// Gets or sets agent type associated with this agent.
        /// </summary>
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        /// <summary>
        /// Gets or sets last known version of the associated agent. It is used to determine whether to
        /// suggest an agent upgrade or not.
        /// </summary>
        [DataMember(Name = "lastKnownVersion")]
        public Version LastKnownVersion { get; set; }

        /// <summary>
        /// Holds details about the agent machine.
        /// </summary>
        [DataMember(Name = "MachineDetails")]
        [EncryptedConfigurationItem]
        public string MachineDetails { get; set; }

        /// <summary>
        /// Gets or Sets MetadataCredentials
        /// </summary>
        [DataMember(Name = "metadataCredentials")]
        public MetadataCredentials MetadataCredentials { get; set; }

        /// <summary>User friendly representation of protection timestamp that coincides with last snapshot creation time.</summary>
        [DataMember(Name = "protectionTimestamp")]
        [EncryptedConfigurationItem]
        public string ProtectionTimestamp { get; set; }

        /// <summary>Gets or sets the cluster agent id.</summary>
        /// <value>The cluster agent id.</value>
        [DataMember(Name = "parentClusterAgentId")]
        public Guid ParentClusterAgentId { get; set; }

        /// <summary>
        /// Gets or sets the parent agent id for child agents (volumes).
        /// </summary>
        /// <value>The cluster agent id.</value>
        [DataMember(Name = "parentAgentId")]
        public Guid ParentAgentId { get; set; }

        /// <summary>Gets or sets a value indicating whether this agent is cluster agent (SQL or Exchange).</summary>
        /// <value>true if this agent is cluster agent; otherwise, false.</value>
        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        /// <summary>Gets or sets a value indicating whether grouping of volumes is allowed or not.  This option
        /// causes the appliance and agents to try to keep interdependent disk volumes together on the same
        /// disk.  With a SQL cluster, this would include data volumes and log volumes.  Without this,
        /// loss of control of a storage device (SAN or NAS) would cause a server to stop.</summary>
        /// <value>true if volume grouping enabled; otherwise, false.</value>
        [DataMember(Name = "isVolumeGroupingEnabled")]
        public bool IsVolumeGroupingEnabled { get; set; }

        /// <summary>
        /// Machine flags specify how ShadowProtect OS Image is created by Victor 
        /// and how ShadowProtect services handle system volume.
        /// </summary>
        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }

        /// <summary>Gets or sets the "Hyper-V Resource Type" associated with this Agent Protection Settings 
        /// object.  Used by the VictorDirect protection center.</summary>
        [DataMember(Name = "hyperVResourceType")]
        public VirtualMachineResourceType HyperVResourceType { get; set; }

        /// <summary>
        /// Converts settings to the descriptor
        /// </summary>
        /// <param name="agentId"></param>
        /// <returns></returns>
        public AgentDescriptor ToDescriptor(Guid agentId)
        {
            // Copies only a subset of the settings. Tags, certificates, cluster and parent ids and
            // the other fields are not carried into the descriptor. The credential objects are
            // shared by reference, not copied.
            return new AgentDescriptor
                {
                    AgentType = this.AgentType,
                    Credentials = Credentials,
                    DisplayName = DisplayName,
                    HostUri = HostUri,
                    MetadataCredentials = MetadataCredentials,
                    Id = agentId,
                    MachineFlags = this.MachineFlags,
                    HostName = HostUri != null ? HostUri.Host : null
                };
        }
    }
}
