using Replay.Common.Contracts.Raid;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Raid volume group metadata builder interface for building raid volumes groups from raw data.
    /// </summary>
    public interface IRaidVolumeGroupMetadataBuilder
    {
        /// <summary>
        /// Builds metadata by parsing raid volume group.
        /// </summary>
        /// <param name="mdadmDetail">Result of executing "mdadm --detail" for raid volume group.</param>
        /// <param name="mdstat">Result of executing "mdstat" for raid volume group.</param>
        /// <param name="linuxHardware">Contains information about storage device.</param>
        /// <returns>Raid volume group.</returns>
        RaidVolumeGroup BuildMetadata(string mdadmDetail, string[] mdstat, LinuxHardware linuxHardware);
    }
}
