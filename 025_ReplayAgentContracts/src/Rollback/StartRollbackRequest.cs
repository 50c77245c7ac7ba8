using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Rollback
{
    using System;

    using Replay.Common.Contracts.Rollback;

    /// <summary>
    ///     This class exposes the information used in rollback request.
    /// </summary>
    [DataContract(Name = "startRollbackRequest", Namespace = "http://vendor.example/management/api/2010/05")]
    public class StartRollbackRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartRollbackRequest"/> class.
        /// </summary>
        public StartRollbackRequest()
        {
            // Volumes and Disks have private setters and are only ever added to. Callers must fill
            // these instances rather than assign new ones; the serializer populates them itself
            // when a message is received.
            this.Volumes = new VolumeRollbackSpecificationsCollection();
            this.Disks = new DiskRollbackSpecificationsCollection();
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        ///
        /// <value>
        /// The replay engine ipv 4 address.
        /// </value>
        [DataMember(Name = "replayEngineIpv4Address")]
        public uint ReplayEngineIpv4Address { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        ///
        /// <value>
        /// The replay engine port.
        /// </value>
        [DataMember(Name = "replayEnginePort")]
        public uint ReplayEnginePort { get; set; }

        /// <summary>
        /// Gets or sets the security provider
        /// </summary>
        [DataMember(Name = "securityProvider")]
        public string SecurityProvider { get; set; }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        ///
        /// <value>
        /// The domain.
        /// </value>
        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        ///
        /// <value>
        /// The name of the user.
        /// </value>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        ///
        /// <value>
        /// The password.
        /// </value>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether . This is set to true if server is behind
        /// a NAT and cannot be accessed agent itself.
        /// </summary>
        ///
        /// <value>
        /// True if automatically determine replay engine address, false if not.
        /// </value>
        [DataMember(Name = "automaticallyDetermineReplayEngineAddress")]
        public bool AutomaticallyDetermineReplayEngineAddress { get; set; }

        /// <summary>
        /// Gets the volumes.
        /// </summary>
        ///
        /// <value>
        /// The volumes.
        /// </value>
        [DataMember(Name = "volumes")]
        public VolumeRollbackSpecificationsCollection Volumes { get; private set; }

        /// <summary>
        /// Gets the disks.
        /// </summary>
        ///
        /// <value>
        /// The disks.
        /// </value>
        [DataMember(Name = "disks")]
        public DiskRollbackSpecificationsCollection Disks { get; private set; }

        /// <summary>
        ///     Gets or sets the boot required object.
        /// </summary>
        [DataMember(Name = "fixBootRequest")]
        public FixBootRequest FixBootRequest { get; set; }

        /// <summary>
        ///     Gets or sets Network Timeout.
        /// </summary>
        [DataMember(Name = "networkTimeout", Order = 1)]
        public TimeSpan NetworkTimeout { get; set; }

        /// <summary>
        /// Gets or sets the options for an agentless virtual machine restore.
        /// </summary>
        ///
        /// <value>
        /// The agentless restore options.
        /// </value>
        [DataMember(Name = "agentlessRestoreOptions")]
        public AgentlessVirtualMachineRollbackOptions AgentlessRestoreOptions { get; set; }

        /// <summary>
        ///     Gets or sets the recovery point GUID.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }
    }
}
