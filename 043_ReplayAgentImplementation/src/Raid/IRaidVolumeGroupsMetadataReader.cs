/*
 * Lists RAID volume groups without taking any input from the caller.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Replay.Common.Contracts.Raid;

namespace Replay.Agent.Implementation.Raid
{
	public interface IRaidVolumeGroupsMetadataReader
	{
		IList<RaidVolumeGroup> GetRaidVolumeGroups();
	}
}
