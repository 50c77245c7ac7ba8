namespace Replay.Core.Contracts.Export
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Replay.Common.Contracts.Virtualization;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// The VM exporter factory.
    /// </summary>
    public interface IVirtualMachineExporterFactory
    {
        /// <summary>
        /// Creates the volumes exporter.
        /// </summary>
        /// <param name="volumeImagesToExport">The collection of volumes images which need to be exported.</param>
        /// <param name="location">The virtual machine location descriptor.</param>
        /// <param name="virtualMachineParameters">The virtual machine parameters.</param>
        /// <param name="agentId">The unique protected machine's identifier.</param>
        /// <param name="jobId">The unique job's identifier.</param>
        /// <param name="cancellationToken">The exporting cancellation token.</param>
        /// <returns>The volumes exporter instance.</returns>
        IVirtualMachineExporter Create(
            IEnumerable<IVolumeImage> volumeImagesToExport,
            IVirtualMachineLocation location,
            VirtualMachineParameters virtualMachineParameters,
            Guid agentId,
            Guid jobId,
            CancellationToken cancellationToken);
    }
}
