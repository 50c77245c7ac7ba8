using System;

using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// The IO3EVolumeSnapshotRawBuilderMigration interface.
    /// </summary>
    public interface IO3EVolumeSnapshotRawBuilderMigration : IO3EVolumeSnapshotRawBuilder
    {
        /// <summary>
        /// Only public method of this interface, to allow migration of creation timestamp of snapshot.
        /// </summary>
        /// <param name="creationTime">Creation date and time of snapshot.</param>
        void ExplicitlySetCreationTime(DateTimeOffset creationTime);
    }
}
