using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Class respends Shared Vhdx
    /// </summary>
    public class SharedVhdx
    {
        /// <summary>
        /// Constructor that initializes all collection properties
        /// </summary>
        public SharedVhdx()
        {
            // Both lists are get-only, so these are the only instances. Callers fill them in place
            // and cannot replace them.
            VirtualMachinesWithSharedVhdx = new List<Guid>();
            VolumesOnDisk = new List<VolumeName>();
        }

        /// <summary>
        /// Constructor to initialize  all collection properties and public properties by values
        /// </summary>
        /// <param name="virtualDiskId">VirtualDiskId</param>
        /// <param name="virtualDiskPath">VirtualDiskPath</param>
        public SharedVhdx(Guid virtualDiskId, string virtualDiskPath):this()
        {
            // The parameterless constructor runs first through this(), so the lists exist before
            // the id and path are assigned.
            VirtualDiskId = virtualDiskId;
            VirtualDiskPath = virtualDiskPath;
        }

        /// <summary>
        /// Gets or set virtual disksId
        /// </summary>
        public Guid VirtualDiskId { get; set; }
        
        /// <summary>
        /// Gets or sets virtual disks path
        /// </summary>
        public string VirtualDiskPath { get; set; }

        /// <summary>
        /// Gets list of volumesOnDisk
        /// </summary>
        public IList<VolumeName> VolumesOnDisk { get; }

        /// <summary>
        /// Gets list of virtualMachines id's with sharedVhdx
        /// </summary>
        public IList<Guid> VirtualMachinesWithSharedVhdx { get; }

        /// <summary>
        /// Gets or sets hard disks format
        /// </summary>
        public VirtualHardDiskFormat VirtualHardDiskFormat { get; set; }
    }
}
