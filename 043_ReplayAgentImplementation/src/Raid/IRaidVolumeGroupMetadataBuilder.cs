/*
 * Builds a RaidVolumeGroup from mdadm detail text, mdstat lines and a LinuxHardware description.
 */
using System.ComponentModel.Composition;
using Replay.Common.Contracts.Raid;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.Raid
{
	public interface IRaidVolumeGroupMetadataBuilder
	{
		RaidVolumeGroup BuildMetadata(string mdadmDetail, string[] mdstat, LinuxHardware linuxHardware);
	}
}
