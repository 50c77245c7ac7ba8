using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.RecoveryPoints.MetadataStorage;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Creates VolumeImageBuilders
    /// </summary>
    public interface IVolumeImageBuilderFactory
    {
        /// <summary>
        /// Creates Volume image builder
        /// </summary>
        /// <param name="builderParameters"></param>
        /// <returns></returns>
        IVolumeImageBuilder CreateVolumeImageBuilder(VolumeImageBuilderParameters builderParameters);

        /// <summary>
        /// Creates incremental image builder
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="previousVolumeImage"></param>
        /// <returns></returns>
        IVolumeImageBuilder CreateIncrementalVolumeImageBuilder(VolumeImageBuilderParameters parameters, IVolumeImage previousVolumeImage);

        /// <summary>
        /// Creates Volume image builder including direct snapshot transfer
        /// </summary>
        /// <param name="builderParameters"></param>
        /// <returns></returns>
        IVolumeImageBuilderDirectToTarget CreateVolumeImageBuilderDirectToTarget(VolumeImageBuilderParametersDirectToTarget builderParameters);

        /// <summary>
        /// Creates incremental image builder
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="previousVolumeImage"></param>
        /// <returns></returns>
        IVolumeImageBuilderDirectToTarget CreateIncrementalVolumeImageBuilderDirectToTarget(VolumeImageBuilderParametersDirectToTarget parameters, IVolumeImage previousVolumeImage);

        /// <summary>
        /// Creates Volume image builder for databox
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        ICloudVolumeImageBuilder CreateCloudVolumeImageBuilder(CloudVolumeImageBuilderParameters parameters);

        /// <summary>
        /// Creates Volume image builder for databox
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="previousVolumeImage"></param>
        /// <returns></returns>
        ICloudVolumeImageBuilder CreateCloudIncrementalVolumeImageBuilder(CloudVolumeImageBuilderParameters parameters, IVolumeImage previousVolumeImage);

        /// <summary>
        /// Creates Volume image raw builder
        /// </summary>
        /// <param name="builderParameters"></param>
        /// <returns></returns>
        IVolumeImageRawBuilder CreateRawVolumeImageBuilderInStagingArea(VolumeImageBuilderParameters builderParameters);

        /// <summary>
        /// Creates Volume image raw builder based on configuration
        /// </summary>
        /// <param name="builderParameters"></param>
        /// <returns></returns>
        IVolumeImageRawBuilder CreateRawVolumeImageBuilder(VolumeImageBuilderParameters builderParameters);

        /// <summary>
        /// Creates Volume image raw builder for O3E direct replication
        /// </summary>
        /// <param name="builderParameters"></param>
        /// <returns></returns>
        IO3EDirectVolumeImageBuilder CreateRawVolumeImageBuilderO3EDirectReplication(VolumeImageBuilderParameters builderParameters);
    }
}
