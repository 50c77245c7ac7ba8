/*
 * Settable implementation of IRecoveryPoint holding an id, an agent Guid, its volume images,
 * component states, a completeness flag and a display name. It carries no serialization marks.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using Cloud.Common.Contracts.Storage;
    using Replay.Core.Contracts.RecoveryPoints;

    public class RecoveryPoint : IRecoveryPoint
    {
        public RecoveryPointId Id { get; set; }

        public Guid AgentId { get; set; }

        public IEnumerable<IVolumeImage> VolumeImages { get; set; }

        public RecoveryPointComponentStates State { get; set; }

        public bool IsComplete { get; set; }

        public string DisplayName { get; set; }
    }
}
