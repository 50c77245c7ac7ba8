/*
 * Exposes a bitmap of the blocks written through an O3E raw builder.
 */
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom
{
    public interface IVolumeImageRawBuilderO3EExtended
    {
        IBitmap WrittenBlocks { get; }
    }
}
