using System;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Contracts.Drivers
{
    /// <summary>
    /// A volume tracked by the change-tracking driver.
    /// </summary>
    public interface IDriverVolume : IDisposable
    {
        bool IsEnabled { get; }

        bool IsClean { get; }

        bool HasId { get; }

        Guid Id { get; }

        /// <summary>
        /// The epoch numbers track the current, previous and restored epochs.
        /// </summary>
        uint EpochNumber { get; }

        uint PreviousEpochNumber { get; }

        uint RestoredEpochNumber { get; }

        void Enable();
        /// <summary>
        /// This overload sets an explicit epoch and can also generate a new volume ID.
        /// </summary>
        void Enable(uint newEpochNumber, bool generateNewGuid);
        void Disable();

        /// <summary>
        /// Deletes the change logs and marks the volume clean.
        /// </summary>
        void DeleteLogsAndMarkClean();

        /// <summary>
        /// Returns the blocks that have changed. The operation can be cancelled.
        /// </summary>
        IBitmap GetChangedBlocks(CancellationToken cancellationToken);

        IBitmap GetAllocatedBlocks();

        /// <summary>
        /// A null value leaves the corresponding setting unchanged.
        /// </summary>
        void ChangeDriverMetadata(uint? newEpochNumber, uint? previousEpochNumber, uint? restoredEpochNumber, string logFilePath);

        System.Collections.Generic.IEnumerable<string> EnumerateChangeLogFiles();
        System.Collections.Generic.IDictionary<string, ulong> EnumerateChangeLogFilesSizes();

        /// <summary>
        /// This call is not guaranteed to be supported by all driver versions.
        /// If something gone wrong, default DriverVolumeMetadata value will be returned.
        /// </summary>
        DriverVolumeMetadata GetDriverVolumeMetadata();
    }
}
