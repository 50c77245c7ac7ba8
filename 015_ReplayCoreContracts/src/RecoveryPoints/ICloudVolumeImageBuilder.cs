/*
 * A volume image builder that can also transfer its image to the cloud, reporting progress through
 * a callback.
 */
using Replay.Common.Contracts;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public interface ICloudVolumeImageBuilder : IVolumeImageBuilderBase
	{
		void PerformCloudTransfer(CloudVolumeImageTransferInfo transferInfo, ProgressCallback progress);
	}
}
