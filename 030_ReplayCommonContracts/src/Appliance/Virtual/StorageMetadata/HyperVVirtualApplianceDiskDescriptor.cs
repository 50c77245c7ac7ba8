using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    ///     Describes a Hyper-V virtual appliance disk.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "hyperVVirtualApplianceDiskDescriptor",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class HyperVVirtualApplianceDiskDescriptor
        : VirtualApplianceDiskDescriptorBase
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="HyperVVirtualApplianceDiskDescriptor"/> class.
        /// </summary>
        public HyperVVirtualApplianceDiskDescriptor(string diskFileFullName)
        {
            // For example, with "D:\VMs\Disk1\a.vhdx", Name becomes "a.vhdx".
            var fileName = System.IO.Path.GetFileName(diskFileFullName);
            // From that example, the parent path is "D:\VMs\Disk1".
            var parentPath = System.IO.Path.GetDirectoryName(diskFileFullName);
            // This keeps only the last folder name, "Disk1"; trimming first stops a trailing
            // backslash from producing an empty last segment.
            var parentPathPretty = parentPath.TrimEnd('\\').Split('\\').Last();
            // Going one level higher gives "D:\VMs", which becomes TargetPath.
            var targetPath = System.IO.Path.GetDirectoryName(parentPath);

            Name = fileName;
            // TargetPath is the folder that contains the disk's own folder, not the folder that
            // holds the file.
            TargetPath = targetPath ?? parentPath;
            TargetFolder = targetPath == null ? string.Empty : parentPathPretty;
        }
        #endregion

        /// <summary>
        ///     Gets or sets a path to the disk file.
        /// </summary>
        [DataMember(
            Name = "targetPath")]
        public String TargetPath { get; set; }

        /// <summary>
        ///     Gets a full path to the file.
        /// </summary>
        public override string FullPath
        {
            get
            {
                // Both full path properties return the same value, because Hyper-V has no separate
                // display name.
                return FullPathInternal;
            }
        }

        /// <summary>
        ///     Gets a full path to the file.
        /// </summary>
        public override string FullPathPrettyPrint
        {
            get
            {
                return FullPathInternal;
            }
        }

        /// <summary>
        ///     Gets a path to the file on Windows operating system.
        /// </summary>
        private string FullPathInternal
        {
            get
            {
                // Rebuilds the disk's folder, not the file path; from the example, "D:\VMs" and
                // "Disk1" give "D:\VMs\Disk1".
                return System.IO.Path.Combine(TargetPath, TargetFolder);
            }
        }
    }
}
