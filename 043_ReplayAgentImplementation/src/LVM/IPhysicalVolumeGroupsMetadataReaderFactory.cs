/*
 * Supplies physical volume groups metadata readers through a parameterless Create.
 */
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.LVM
{
	public interface IPhysicalVolumeGroupsMetadataReaderFactory
	{
		IPhysicalVolumeGroupsMetadataReader Create();
	}
}
