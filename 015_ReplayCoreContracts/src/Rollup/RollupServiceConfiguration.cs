namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;


    using NightlyJobs;
    using Resources;

    /// <summary>
    /// Nightly rollup settings; the constructor fixes defaults that apply when a value is not set.
    /// </summary>
    [Serializable]
    [DataContract(Name = "rollupServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollupServiceConfiguration : NightlySettings
    {
        /// <summary>
        /// The job is enabled by default while verification, image dumping and logging are off, and
        /// the policy starts from the factory default.
        /// </summary>
        public RollupServiceConfiguration() :
            base()
        {
            IsNightlyJobEnabled = true;
            PerformVolumeImageVerification = false;
            DumpVolumeImages = false;
            LoggingEnabled = false;
            Policy = RetentionPolicyFactory.GetDefaultRetentionPolicy();
        }

        /// <summary>
        /// The property is Policy but the wire name is defaultRetentionPolicy; keep the wire name
        /// stable.
        /// </summary>
        [Display(Name = "CoreRetentionPolicy", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "defaultRetentionPolicy")]
        public RetentionPolicy Policy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rollup job runs volume image verification.
        /// </summary>
        [DataMember(Name = "performVolumeImageVerification")]
        public bool PerformVolumeImageVerification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether volume images are dumped.
        /// </summary>
        [DataMember(Name = "dumpVolumeImages")]
        public bool DumpVolumeImages { get; set; }

        /// <summary>
        /// Defaults to false from the constructor.
        /// </summary>
        [DataMember(Name = "loggingEnabled")]
        public bool LoggingEnabled { get; set; }
    }
}
