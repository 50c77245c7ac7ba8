using System;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Repositories;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.ProtectedItems;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.Oracle.Rman;
using System.Threading.Tasks;
using System.Threading;
using Replay.Common.Contracts.Oracle.Rman;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    /// <summary>
    /// Adds asynchronous block writes to the shared builder contract.
    /// </summary>
    public interface IOracleRmanBackupBuilder : IDisposable, IOracleRmanBackupBuilderBase
    {
        /// <summary>
        /// Writes blockLength bytes from data at blockOffset; await the task before Commit so the
        /// write is included.
        /// </summary>
        Task StartWrite(IBuffer<byte> data, ulong blockOffset, uint blockLength);
    }

    /// <summary>
    /// Shared contract for building a backup image; Parameters should be set before writing.
    /// </summary>
    public interface IOracleRmanBackupBuilderBase : IDisposable
    {
        OracleRmanBackupBuilderParameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// Stores a named value with the image; use a name that is unique within the image.
        /// </summary>
        void WriteCustomMetadata<T>(string name, T value);

        /// <summary>
        /// Commit all the changes to the image.
        /// </summary>
        IOracleRmanBackup Commit(CancellationToken cancellationToken);

        /// <summary>
        /// Create a VSS (volume snapshot service) of the current storage state. This can be used for consistency verification purposes (e.g. using
        /// Oracle or SQL server) - the snapshot is remountable (read-only) and writable (but any writes are discarded after remount). 
        /// </summary>
        IImplementationDependentVolumeSnapshot GetSnapshot(CancellationToken cancellationToken);
    }

    /// <summary>
    /// Creates builders from parameters.
    /// </summary>
    public interface IOracleRmanBackupBuilderFactory
    {
        IOracleRmanBackupBuilder CreateOracleRmanBackupBuilder(OracleRmanBackupBuilderParameters builderParameters);
    }
}
