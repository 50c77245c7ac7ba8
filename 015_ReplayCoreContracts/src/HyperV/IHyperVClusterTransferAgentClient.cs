namespace Replay.Core.Contracts.HyperV
{
    using Replay.Common.Contracts.Metadata.Storage;

    /// <summary>
    /// Interface for HyperV cluster transfer agent client.
    /// </summary>
    public interface IHyperVClusterTransferAgentClient : IHyperVTransferAgentClient
    {
        /// <summary>
        /// Gets reader host.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>Reader host.</returns>
        string GetReaderHost(VolumeName volumeName);
    }
}
