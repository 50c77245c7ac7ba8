/*
 * A volume image that also carries the core id and the cloud-side image and recovery point ids.
 */
using System;
using Replay.Common.Contracts;
using Cloud.Common.Contracts.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public interface ICloudVolumeImage : IVolumeImage
	{
        Guid CoreId { get; }
		VolumeImageId CloudImageId { get; }
		RecoveryPointId CloudRecoveryPointId { get; }
    }
}
