using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Mounts;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    /// <summary>
    /// Background job request to mount a single volume image locally.
    /// </summary>
    [DataContract(Name = "localMountVolumeImageJobRequest")]
    public class LocalMountVolumeImageJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Marked obsolete with error set to true, so any code that still reads or writes this
        /// property fails to compile.
        /// </summary>
        [Obsolete("This property is useless now", true)]
        public ushort PortNumber { get; set; }

        /// <summary>
        /// Flags used for mount
        /// </summary>
        public MountFlags MountFlags { get; set; }

        /// <summary>
        /// Mount point root
        /// </summary>
        public string MountPoint { get; set; }

        /// <summary>
        /// Volume image to mount
        /// </summary>
        public IVolumeImage VolumeImage { get; set; }

        /// <summary>
        /// This class has no DataMember attributes, so its public properties serialize under their
        /// C# names. Renaming any of them changes the wire format.
        /// </summary>
        public MountType MountType { get; set; }

        public bool MountToDriveLetter { get; set; }

        /// <summary>
        /// This is used together with MountToDriveLetter; the shown code does not check that the
        /// two agree.
        /// </summary>
        public string DriveLetter { get; set; }
    }
}
