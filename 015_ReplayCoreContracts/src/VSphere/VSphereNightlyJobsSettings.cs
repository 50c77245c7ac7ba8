namespace Replay.Core.Contracts.VSphere
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.NightlyJobs;
    using Replay.Core.Contracts.Resources;

    #region VSphereNightlyJobsSettings class

    /// <summary>
    /// Representation of VSphere nightly job settings.
    /// </summary>
    [Serializable]
    [DataContract(Name = "vsphereNightlyJobConfiguration", Namespace = ManagementServiceSettings.ManagementServices)]
    public class VSphereNightlyJobsSettings : NightlySettings
    {
        /// <summary>Initializes a new instance of the <see cref="VSphereNightlyJobsSettings" /> class.</summary>
        public VSphereNightlyJobsSettings()
        {
            // Five consolidations may run at once by default; the property is unsigned, so
            // negative counts cannot be represented, but zero can.
            this.NumberOfSimultaneousConsolidations = 5;
            // This sets the IsNightlyJobEnabled member inherited from NightlySettings, so nightly
            // work for vSphere is on by default for new instances.
            this.IsNightlyJobEnabled = true;
        }

        /// <summary>
        /// Gets or sets the number of simultaneous consolidations.
        /// </summary>
        /// <value>
        /// The number of simultaneous consolidations.
        /// </value>
        [Display(Name = "NumberOfSimultaneousConsolidations", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "numberOfSimultaneousConsolidations")]
        public uint NumberOfSimultaneousConsolidations { get; set; }
    } 
    #endregion
}
