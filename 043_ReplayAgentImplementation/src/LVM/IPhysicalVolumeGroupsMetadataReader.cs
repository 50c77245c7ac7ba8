/*
 * Builds the list of physical volume groups from two maps keyed by name, one of Linux device ids
 * and one of physical volume strings.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.LVM
{
	public interface IPhysicalVolumeGroupsMetadataReader
	{
		IList<PhysicalVolumeGroup> GetPhysicalVolumeGroups(IDictionary<String, LinuxDeviceId> lvmDeviceIds, IDictionary<String, String> lvmPvs);
	}
}
