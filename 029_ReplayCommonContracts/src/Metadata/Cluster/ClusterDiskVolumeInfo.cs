using Replay.Common.Contracts.Metadata.Storage;
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    /// <summary>
    /// Wire contract for one volume on a cluster disk; name, namespace and member orders must stay
    /// stable or older peers will not read it.
    /// </summary>
    [DataContract(Name = "clusterDiskVolume", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterDiskVolumeInfo
    {
        private char _drive = '\0';

        /// <summary>
        /// VolumeName starts non-null, so comparisons take the GUID branch unless a caller or
        /// deserializer sets it to null.
        /// </summary>
        public ClusterDiskVolumeInfo()
        {
            VolumeName = new VolumeName();
        }

        [DataMember(Order = 1)]
        public UInt64 StartingOffset { get; set; }

        [DataMember(Order = 2)]
        public UInt64 PartitionLength { get; set; }

        /// <summary>
        /// Not a data member, so FreeSpace is never serialized and always arrives as zero on the
        /// receiving side.
        /// </summary>
        public UInt64 FreeSpace { get; set; }

        [DataMember(Order = 3)]
        public UInt32 PartitionNumber { get; set; }

        /// <summary>
        /// Note: This property has been demised since our ability to hook Drive with Volume has disappeared.
        /// Usability of this property might cause some agent and UI features to break.
        /// Use Path property instead.
        /// </summary>
        [Obsolete("This property isn't supported. See Path property", true)]
        [DataMember(Order = 4)]
        public char Drive
        {
            get
            {
                return _drive;
            }
            set
            {
                _drive = value;
            }
        }

        [DataMember(Order = 5)]
        public Guid VolumeGuid { get; set; }

        [DataMember(Order = 6)]
        public bool IsClusterSharedVolume { get; set; }

        // Path supposed to replace Drive,
        // supposed to be a path of ClusterSharedVolume 
        // if IsClusterSharedVolume is set to true
        // or disk path in Windows Cluster if it is false
        [DataMember(Order = 7)]
        public string Path { get; set; }

        [DataMember(Order = 8)]
        public VolumeName VolumeName { get; set; }


        /// <summary>
        /// Checks the GUID name first; Path or the drive letter is used only when VolumeName is
        /// null. A null or nameless volume never matches.
        /// </summary>
        public static bool IsSameVolumeName(ClusterDiskVolumeInfo clusterDisk, Volume volume)
        {
            if (volume != null && volume.Name != null)
            {
                if (clusterDisk.VolumeName == null)
                {
                    if (volume.Name.DisplayName == null)
                    {
                        return false;
                    }
                    else if (!clusterDisk.IsClusterSharedVolume)
                    {
                        // Path property of clusterDisk hasn't been filled in all intances.
                        // Removing of Drive property supposed to break it, and therefor that's how we decide which one to use here.
                        if (clusterDisk.Path != null)
                        {
                            // Prefix match, case-insensitive, so a volume mounted under the disk
                            // path still matches.
                            return volume.Name.DisplayName.StartsWith(clusterDisk.Path, StringComparison.OrdinalIgnoreCase);
                        }
                        else
                        {
                            // Reads the field directly because the obsolete property is an error
                            // to use; an empty DisplayName throws here.
                            return (volume.Name.DisplayName[0] == clusterDisk._drive);
                        }
                    }
                    else
                    {
                        // Shared volumes need an exact, case-sensitive path match, unlike the
                        // prefix match above.
                        return volume.Name.DisplayName == clusterDisk.Path;
                    }
                }
                else
                {
                    return clusterDisk.VolumeName == volume.Name; // case GUID = GUID
                }
            }
            return false;
        }

        /// <summary>
        /// Hash follows the same priority as matching: GUID name, then Path, then drive letter.
        /// Equals is not overridden, so equality stays by reference.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.VolumeName == null ||
                String.IsNullOrWhiteSpace(this.VolumeName.GuidName))
            {
                if (String.IsNullOrWhiteSpace(this.Path))
                {
                    return _drive.GetHashCode();
                }

                return this.Path.GetHashCode();
            }

            return this.VolumeName.GuidName.GetHashCode();
        }
    }
}
