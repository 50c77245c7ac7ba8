using System.Collections.Generic;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Physical volume group metadata reader interface for reading LVM physical volumes metadata.
    /// </summary>
    public interface IPhysicalVolumeGroupsMetadataReader
    {
        /// <summary>
        /// Gets physical volume groups.
        /// </summary>
        IList<PhysicalVolumeGroup> GetPhysicalVolumeGroups(IDictionary<string, LinuxDeviceId> lvmDeviceIds, IDictionary<string, string> lvmPvs);
    }
}
