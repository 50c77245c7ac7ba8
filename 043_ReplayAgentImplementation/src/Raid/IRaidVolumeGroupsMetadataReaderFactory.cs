/*
 * Supplies RAID volume groups metadata readers through a parameterless Create.
 */
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.Raid
{
	public interface IRaidVolumeGroupsMetadataReaderFactory
	{
		IRaidVolumeGroupsMetadataReader Create();
	}
}
