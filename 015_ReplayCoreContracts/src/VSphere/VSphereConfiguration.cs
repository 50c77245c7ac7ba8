namespace Replay.Core.Contracts.VSphere
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of VSphere configuration.
    /// </summary>
    [Serializable]
    [DataContract(Name = "vsphereConfiguration", Namespace = ManagementServiceSettings.ManagementServices)]
    public class VSphereConfiguration
    {
        /// <summary>
        /// Export and metadata transports default to the same colon-separated preference list;
        /// changing one constant leaves the other untouched.
        /// </summary>
        private const string DefaultPreferredTransportForExport = "file:nbdssl:nbd";
        private const string DefaultPreferredTransportForMetadata = "file:nbdssl:nbd";

        /// <summary>Initializes a new instance of the <see cref="VSphereConfiguration"/> class.</summary>
        public VSphereConfiguration()
        {
            // The constructor defaults apply to new instances only, because a data contract
            // deserializer does not run constructors, so values missing from an incoming message
            // stay at their type defaults.
            this.MaxRetries = 10;
            this.ConnectionLifetime = TimeSpan.FromMinutes(10);
            this.ParallelDiskRollbackEnabled = false;
            // PreferredTransport is the one transport property not given a default here, so it
            // stays null unless it is set or deserialized.
            this.ShutdownTimeout = TimeSpan.FromMinutes(5);
            // Nested settings are created eagerly so callers can read NightlyJobsSettings and
            // EsxRollbackConcurrencyConfiguration without a null check on freshly constructed
            // objects.
            this.NightlyJobsSettings = new VSphereNightlyJobsSettings();
            this.PreferredTransportForExport = DefaultPreferredTransportForExport;
            this.PreferredTransportForMetadata = DefaultPreferredTransportForMetadata;
            // One protection job at a time unless configured otherwise; the int type does not stop
            // zero or negative values from being set.
            this.ParallelProtectVirtualMachineJobsCount = 1;
            this.EsxRollbackConcurrencyConfiguration = new EsxRollbackConcurrencyConfiguration();
        }

        /// <summary>Gets or sets the max retries.</summary>
        /// <value>The max retries.</value>
        [DataMember(Name = "maxRetries")]
        public int MaxRetries { get; set; }

        /// <summary>Gets or sets a value indicating whether parallel disk rollback is enabled or not.</summary>
        /// <value>Flag whether the parallel disk rollback is enabled.</value>
        [DataMember(Name = "parallelDiskRollbackEnabled")]
        public bool ParallelDiskRollbackEnabled { get; set; }

        /// <summary>Gets or sets the connection lifetime.</summary>
        /// <value>The connection lifetime.</value>
        [DataMember(Name = "connectionLifetime")]
        public TimeSpan ConnectionLifetime { get; set; }

        /// <summary>Gets or sets the shutdown timeout.</summary>
        /// <value>The shutdown timeout.</value>
        [DataMember(Name = "shutdownTimeout")]
        public TimeSpan ShutdownTimeout { get; set; }

        /// <summary>Gets or sets the preferred transport.</summary>
        /// <value>The preferred transport.</value>
        [DataMember(Name = "preferredTransport")]
        public string PreferredTransport { get; set; }

        /// <summary>Gets or sets the preferred transport for export.</summary>
        /// <value>The preferred transport for export.</value>
        [DataMember(Name = "preferredTransportForExport")]
        public string PreferredTransportForExport { get; set; }

        /// <summary>Gets or sets the nightly jobs settings.</summary>
        /// <value>The nightly jobs settings.</value>
        [DataMember(Name = "vSphereNightlyJobsSettings")]
        public VSphereNightlyJobsSettings NightlyJobsSettings { get; set; }

        /// <summary>
        /// Gets or sets the count of VMs which will be protect simultaneously.
        /// </summary>
        /// <value>The the count of VMs.</value>
        [DataMember(Name = "parallelProtectVirtualMachineJobsCount")]
        public int ParallelProtectVirtualMachineJobsCount { get; set; }

        /// <summary>Gets or sets the preferred transport for metadata.</summary>
        /// <value>The preferred transport for metadata.</value>
        [DataMember(Name = "preferredTransportForMetadata")]
        public string PreferredTransportForMetadata { get; set; }

        /// <summary>
        /// Gets or sets the esx rollback concurrency configuration.
        /// </summary>
        /// <value>
        /// The esx rollback concurrency configuration.
        /// </value>
        [DataMember(Name = "esxRollbackConcurrencyConfiguration")]
        public EsxRollbackConcurrencyConfiguration EsxRollbackConcurrencyConfiguration { get; set; }
    }
}
