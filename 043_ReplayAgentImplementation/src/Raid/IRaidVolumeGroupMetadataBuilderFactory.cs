/*
 * Supplies RAID volume group metadata builders through a parameterless Create.
 */
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.Raid
{
	public interface IRaidVolumeGroupMetadataBuilderFactory
	{
		IRaidVolumeGroupMetadataBuilder Create();
	}
}
