using System.Collections.Generic;
using System.Threading;

using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// The IVolumeImageGroupMigrator interface.
    /// </summary>
    public interface IVolumeImageGroupMigrator : System.IDisposable
    {
        /// <summary>
        /// Gets the VolumeImages which are part of voluem image group to migrate.
        /// </summary>
        IEnumerable<IVolumeImage> VolumeImages { get; }

        /// <summary>
        /// Gets the DateTime of volume image group.
        /// </summary>
        System.DateTime GroupDateTime { get; }

        /// <summary>
        /// Initialize the migration.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Performs the migration of volume image group.
        /// </summary>
        void Migrate(CancellationToken cancellationToken);

        /// <summary>
        /// Calculates total size of snapshots to migrate.
        /// </summary>
        ulong CalculateTotalProgress();
    }
}
