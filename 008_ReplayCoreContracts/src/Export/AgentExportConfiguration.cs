using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Virtualization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Export
{
	/// <summary>
	/// DataContract containing all the export settings that pertain to a single agent.
	/// </summary>
	[DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "exportConfig")]
	[Description("Data contract containing all the export settings that pertain to a single agent.")]
    [Serializable]
    public class AgentExportConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AgentExportConfiguration" /> class.
		/// </summary>
		public AgentExportConfiguration()
		{
            // Created here so readers get an empty collection, not null, before volumes are added.
            ExportedVolumeNames = new VolumeNameCollection();
            // Stored as an invariant-culture string so it parses the same on any machine's culture
            // settings.
            CreatedDateString = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            // Stands for "never exported"; MinValue stays MinValue after conversion.
            LastExport = DateTime.MinValue.ToUniversalTime();

            // Parsed once, on first call, from whatever CreatedDateString holds at that time.
            _createdDateTime = new Lazy<DateTime>(() =>
            {
                DateTime date;

                // A missing or unparsable string falls back to the current local time, so
                // CreatedDate never throws.
                if (!DateTime.TryParse(CreatedDateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    date = DateTime.Now;
                }

                return date;
            }
            );
        }

        /// <summary>
        /// Not a DataMember; it is built in the constructor, or before deserialization.
        /// </summary>
        private Lazy<DateTime> _createdDateTime;

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _createdDateTime = new Lazy<DateTime>(() =>
            {
                DateTime date;

                if (!DateTime.TryParse(CreatedDateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    date = DateTime.Now;
                }

                return date;
            }
            );
        }

        /// <summary>
        /// Returns the cached value; later changes to CreatedDateString do not show up here.
        /// </summary>
        public DateTime CreatedDate()
        {
            return _createdDateTime.Value;
        }

        /// <summary>
        /// Gets or sets the agent Id for this export.
        /// </summary>
        [DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the agent core Id for this export.
        /// </summary>
        [DataMember(Name = "coreId")]
        public Guid CoreId { get; set; }

        /// <summary>
        /// Gets or sets the agent display name for this export.
        /// </summary>
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the host name for this export.
        /// </summary>
        [DataMember(Name = "agentHostName")]
        public string AgentHostName { get; set; }

        /// <summary>
        /// Gets or sets the last successful export time.
        /// </summary>
        [DataMember(Name = "lastExport")]
        [Obsolete("Use 'AgentExportStatusInfo.VirtualStandbyStatus' instead.")]
        public DateTime LastExport {get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this export operation is enabled after post protection operations are complete.
        /// </summary>
        [DataMember(Name = "enabled")]
        [Obsolete("Use 'IsAllowed' parameter instead.")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this export operation is allowed.
        /// </summary>
        [DataMember(Name = "allowed")]
        public bool IsAllowed { get; set; }

		/// <summary>
		/// Gets or sets the start export time.
		/// </summary>
		[DataMember(Name = "exportStartTime", EmitDefaultValue = false)]
		public DateTime ExportStartTime { get; set; }

        /// <summary>
        /// Gets the volume names for export.
        /// </summary>
        [DataMember(Name = "exportedVolumeNames")]
        [Description("Gets or sets the volume names for export.")]
        public VolumeNameCollection ExportedVolumeNames { get; private set; }

        /// <summary>
        /// Gets the created date as a string for parsing later into a DateTime object.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "createdDate")]
        public string CreatedDateString { get; private set; }

        /// <summary>
        /// Gets or sets the memory size for the exported VM.
        /// </summary>
        [DataMember(Name = "ramInMegabytes")]
        [Description("Gets or sets the memory size for the exported VM in MB. Set to 0 to use the memory size of the source machine.")]
        public uint RamInMegabytes { get; set; }

        /// <summary>
        /// Gets or sets the cpu count for the exported VM.
        /// </summary>
        [DataMember(Name = "cpuCount")]
        [Description("Gets or sets the CPU count for the exported VM. Set to 0 to use the cpu count of the source machine.")]
        public ushort CpuCount { get; set; }

        /// <summary>
        /// Gets or sets the cores per CPU count for the exported VM.
        /// </summary>
        [DataMember(Name = "coresPerCpu")]
        [Description("Gets or sets the cores per CPU count for the exported VM. Set to 0 to use the cores per CPU count of the source machine.")]
        public ushort CoresPerCpu { get; set; }

        /// <summary>
        /// Gets or sets the target location for this export.
        /// This is an abstract base class.
        /// </summary>
        [DataMember(Name = "location")]
        [Description("Gets or sets the target location for this export.  This is an abstract base class.")]
		public VirtualMachineLocation Location { get; set; }

        /// <summary>
        /// Gets or sets the virtual standby status.
        /// </summary>
        [DataMember(Name = "virtualStandbyStatus")]
        [Description("Gets or sets the virtual standby status.")]
        public VirtualStandbyStatus VirtualStandbyStatus { get; set; }

		/// <summary>
		/// Gets or sets the OS version for the exported VM if it was not recognized during protection.  OS may be unknown for agentless protection.
		/// </summary>
		[DataMember(Name = "osVersion")]
		[Description("Gets or sets the OS version for the exported VM if it was not recognized during protection. OS may be unknown for agentless protection.")]
		public OperatingSystemFamily OSVersion { get; set; }

        /// <summary>
        /// Gets or sets the OS architecture for the exported VM if it was not recognized during protection.  OS architecture may be unknown for agentless protection.
        /// </summary>
        [DataMember(Name = "osArchitecture")]
        [Description("Gets or sets the OS architecture for the exported VM if it was not recognized during protection. OS architecture may be unknown for agentless protection.")]
        public ProcessorArchitecture OSArchitecture { get; set; }

        /// <summary>
        /// Returns true if this export was paused for some unlimited time.
        /// </summary>
        public bool IsPausedPermanently()
        {
            // MaxValue is the marker that SetPausedPermanently writes for "paused with no end".
            return ExportStartTime.ToUniversalTime() == DateTime.MaxValue.ToUniversalTime();
        }

        /// <summary>
        /// Returns true if this export is not paused.
        /// </summary>
        public bool IsNotPaused()
        {
            // A start time still in the future means paused; MinValue, or any past time, means
            // running.
            return ExportStartTime.ToUniversalTime() <= DateTime.UtcNow;
        }

        /// <summary>
        /// Sets this export paused or not permanently.
        /// </summary>
        public void SetPausedPermanently(bool isPaused = true)
        {
            // MinValue clears any pause, including a timed one, so IsNotPaused returns true.
            ExportStartTime = isPaused ? DateTime.MaxValue : DateTime.MinValue;
        }

        /// <summary>
        /// Settings that are not sent fall back to defaults: false and null.
        /// </summary>
        [DataMember(Name = "isTriggeredFromCloud")]
        public bool IsTriggeredFromCloud { get; set; }

        [DataMember(Name = "cloudVolumeImageIds")]
        public CloudVolumeImageIdsCollection CloudVolumeImageIds { get; set; }
    }
}
