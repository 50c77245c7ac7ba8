/*
 * Maps a path recorded on a volume image onto the local folder where that volume is mounted.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Sql
{
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Metadata.Storage;

    [DataContract (Name = "localMountInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LocalMountInfo
    {
        [DataMember (Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        [DataMember(Name = "mountPoint")]
        public string MountPoint { get; set; }

        public string GetPhysicalPath(string pathOnVolumeImage)
        {
            // A null or empty path maps to the mount point itself.
            if (string.IsNullOrEmpty(pathOnVolumeImage))
            {
                return MountPoint;
            }
            // The root and leading backslashes are stripped because Path.Combine would otherwise
            // drop MountPoint for a rooted second part. For example, C:\Data\db.mdf with
            // MountPoint M:\Mnt becomes Data\db.mdf, then M:\Mnt\Data\db.mdf.
            string root = Path.GetPathRoot(pathOnVolumeImage);
            var relativePath = string.IsNullOrEmpty(root) ? pathOnVolumeImage : pathOnVolumeImage.Replace(root, string.Empty);
            return Path.Combine(MountPoint, relativePath.TrimStart('\\'));
        }
    }
}
