/*
 * Supplies physical volume group metadata builders through a parameterless Create.
 */
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.LVM
{
	public interface IPhysicalVolumeGroupMetadataBuilderFactory
	{
		IPhysicalVolumeGroupMetadataBuilder Create();
	}
}
