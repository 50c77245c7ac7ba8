/*
 * Describes volume mount point configuration: a flag for whether to assign mount points, and a
 * list of volume entries. Each entry places a volume on a disk by number, offset and length, with
 * its drive letter and mount points. The classes are marked for both binary and data contract
 * serialization. Both the configuration and each entry start with empty lists.
 */
namespace Replay.Agent.Contracts.VolumeMountPoints
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Storage;

    [Serializable]
    [DataContract(Name = "mountPoint", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class MountPoint
    {
        public MountPoint()
        {
        }

        /// <summary>
        /// Wraps a single mount point path string.
        /// </summary>
        public MountPoint(string value)
        {
            this.Value = value;
        }

        [DataMember(Name = "value", IsRequired = false)]
        public string Value { get; set; }
    }

    [Serializable]
    [DataContract(Name = "volumeEntry", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeEntry
    {
        #region Public Properties

        [DataMember(Name = "diskNumber", IsRequired = false)]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// DiskSignature, VolumeName, DiskPartitionStyle and IsDiskDynamic have no DataMember. The
        /// data contract serializer drops them, while binary serialization keeps them.
        /// </summary>
        public uint DiskSignature { get; set; }

        public string VolumeName { get; set; }

        public PartitionStyle DiskPartitionStyle { get; set; }

        public bool IsDiskDynamic { get; set; }

        [DataMember(Name = "offset", IsRequired = false)]
        public ulong Offset { get; set; }

        [DataMember(Name = "length", IsRequired = false)]
        public ulong Length { get; set; }

        /// <summary>
        /// EmitDefaultValue=false leaves the element out when DriveLetter is null.
        /// </summary>
        [DataMember(Name = "driveLetter", IsRequired = false, EmitDefaultValue = false)]
        public string DriveLetter { get; set; }

        /// <summary>
        /// The setter is public, so callers or the message can replace this list or set it to null.
        /// </summary>
        [DataMember(Name = "mountPoints", IsRequired = false)]
        public Collection<MountPoint> MountPoints { get; set; }

        #endregion

        #region Constructors

        public VolumeEntry()
        {
            this.MountPoints = new Collection<MountPoint>();
        }

        #endregion
    }

    [Serializable]
    [DataContract(Name = "volumeMountPointsServiceConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeMountPointsServiceConfiguration
    {
        #region Public Properties

        [DataMember(Name = "assignVolumeMountPoints", IsRequired = false)]
        public bool AssignVolumeMountPoints { get; set; }

        [DataMember(Name = "volumes", IsRequired = false)]
        public Collection<VolumeEntry> Volumes { get; set; }

        #endregion

        #region Constructors

        public VolumeMountPointsServiceConfiguration()
        {
            // The list starts empty so callers can add entries directly.
            this.Volumes = new Collection<VolumeEntry>();
            // Assigning false matches the bool default, so mount points are not assigned unless a
            // caller sets this.
            this.AssignVolumeMountPoints = false;
        }

        #endregion
    }
}
