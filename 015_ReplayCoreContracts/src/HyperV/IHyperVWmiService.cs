namespace Replay.Core.Contracts.HyperV
{
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// A wrapper on hyper-v server scope for windows management instrumentation service requests.
    /// </summary>
    public interface IHyperVWmiService
    {
        /// <summary>
        /// Gets the hyper-v server WMI summary.
        /// </summary>
        /// <param name="hyperVServerDescriptor">The hyper-v server descriptor.</param>
        /// <returns>Hyper-v sumamry.</returns>
        HyperVServerSummary GetWmiHyperVServerSummary(AgentDescriptor hyperVServerDescriptor);
    }
}
