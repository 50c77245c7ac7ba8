namespace Replay.Core.Contracts.Export
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.VolumesAndDisksWorker;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// The VM exporter interface.
    /// </summary>
    public interface IVirtualMachineExporter : IVolumesAndDisksWorker, IDisposable
    {
        /// <summary>
        /// Gets VolumesStatus.
        /// </summary>
        IDictionary<VolumeName, VolumeExportStatus> VolumesStatus { get; }

        /// <summary>
        /// Gets the status of the configuration files export.
        /// </summary>
        ConfigurationSetupStatus ConfigurationSetupStatus { get; }

        /// <summary>
        /// Releases all mounts.
        /// </summary>
        void CleanUp();
    }
}
