using System.Threading;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// The volume blocks export selector factory interface.
    /// </summary>
    public interface IVolumeBlockExportSelectorFactory
    {
        /// <summary>
        /// Creates VolumeBlockExportSelector.
        /// </summary>
        /// <param name="forceFullExport">Enforce full export.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>A new instance of the VolumeBlockExportSelector.</returns>
        IVolumeBlockExportSelector Create(bool forceFullExport, CancellationToken cancellationToken);
    }
}
