using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer
{
	/// <summary>
    /// Component that is responsible for manipulating with network configuration file.
    /// </summary>
    public interface INetworkConfigurationReader
    {
        /// <summary>
        /// Creates network configuration file.
        /// </summary>
        /// <param name="request">Request with all network configuration params.</param>
        void CreateNetworkConfigurationFile(TakeSnapshotRequest request);

        /// <summary>
        /// Removes network configuration file.
        /// </summary>
        void RemoveNetworkConfigurationFile();
    }
}
