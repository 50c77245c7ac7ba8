using System;
using System.Collections.Generic;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    /// <summary>
    /// A recovery point stored in the cloud and its volume images.
    /// </summary>
    public interface IRecoveryPoint
    {
        RecoveryPointId Id { get; }

        Guid AgentId { get; }

        IEnumerable<IVolumeImage> VolumeImages { get; }

        bool IsComplete { get; }
    }
}
