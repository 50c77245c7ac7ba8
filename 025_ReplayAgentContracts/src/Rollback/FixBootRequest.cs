namespace Replay.Agent.Contracts.Rollback
{
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Globalization;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.System;
    using Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata;

    /// <summary>
    ///     Defines the fix boot request sent from core to agent.
    /// </summary>
    [DataContract(Name = "fixBootRequest", Namespace = "http://vendor.example/management/api/2010/05")]
    public class FixBootRequest
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FixBootRequest" /> class.
        /// </summary>
        public FixBootRequest()
        {
            // The mapping dictionary starts out empty, not null. Callers can add entries straight
            // away. A message received over the wire may still leave it null, which is why
            // ToString checks for null.
            this.DriveMappings = new DriveLetterMappingDictionary();
        }

        /// <summary>
        ///     Gets or sets the path for installed windows.
        /// </summary>
        [DataMember(Name = "windowsPath")]
        public string WindowsPath { get; set; }

        /// <summary>
        /// Gets or sets the os name of the boot OS.
        /// </summary>
        /// <remarks>
        /// Vista, XP, etc.
        /// </remarks>
        [DataMember(Name = "osVersion")]
        public OperatingSystemFamily OSVersion { get; set; }

        /// <summary>
        /// Gets or sets the os architecture of the boot OS.
        /// </summary>
        [DataMember(Name = "osArchitecture")]
        public ProcessorArchitecture OSArchitecture { get; set; }

        /// <summary>
        ///     Gets or sets the boot volume from the OS.
        /// </summary>
        [DataMember(Name = "bootVolume")]
        public VolumeName BootVolume { get; set; }

        /// <summary>
        ///     Gets or sets the system volume.
        /// </summary>
        [DataMember(Name = "systemVolume")]
        public VolumeName SystemVolume { get; set; }

        /// <summary>
        ///     Gets or sets the Linux Swap volume.
        /// </summary>
        [DataMember(Name = "swapVolume")]
         public VolumeName SwapVolume { get; set; }

        /// <summary>
        ///     Gets or sets the BIOS type of the boot OS.
        /// </summary>
        [DataMember(Name = "biosType")]
        public BiosType BiosType { get; set; }

        /// <summary>
        ///     Gets or sets the BCD metadata from the OS.
        /// </summary>
        [DataMember(Name = "bcdMetadata")]
        public BcdMetadata BcdMetadata { get; set; }

        /// <summary>
        /// Gets or sets the drive mappings for volumes (supplied when win2003 is restored via agent).
        /// </summary>
        [DataMember(Name = "driveMappings")]
        public DriveLetterMappingDictionary DriveMappings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is restore from urc.
        /// </summary>
        [DataMember(Name = "isRestoreFromUrc")]
        public bool IsRestoreFromUrc { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            var drives = string.Empty;
            // A null or empty mapping leaves the drives text as the empty string, so the formatted
            // output ends with an empty quoted value instead of throwing.
            if (this.DriveMappings != null && this.DriveMappings.Any())
            {
                // Each mapping is rendered as key, colon, value. For example, two mappings would
                // come out as "A:C,B:D" once joined with commas. Dictionary enumeration order is
                // not guaranteed, so the order of pairs in this text can vary.
                var items = this.DriveMappings.Select(x => x.Key + ":" + x.Value);
                drives = string.Join(",", items);
            }

            // InvariantCulture keeps the log text the same on every machine. BcdMetadata is
            // checked for null and written as "empty" when missing; the other values are passed to
            // the formatter as they are.
            return string.Format(CultureInfo.InvariantCulture, "Windows path: '{0}', OS version: '{1}', OS architecture '{2}', Boot volume: '{3}', System volume: '{4}', Swap volume: '{5}', Bios '{6}', Bcd metadata '{7}', Is restore from Urc '{8}', Drive mapping '{9}'", WindowsPath, OSVersion, OSArchitecture, BootVolume, SystemVolume, SwapVolume, BiosType, this.BcdMetadata != null ? this.BcdMetadata.ToString() : "empty", this.IsRestoreFromUrc, drives);
        }
    }
}
