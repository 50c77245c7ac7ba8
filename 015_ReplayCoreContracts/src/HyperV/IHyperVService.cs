namespace Replay.Core.Contracts.HyperV
{
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// HyperV service
    /// </summary>
    public interface IHyperVService : IConfigurableService<HyperVConfiguration>
    {
        /// <summary>
        /// Validates the hyper v server.
        /// </summary>
        /// <param name="hyperVCredential">The hyper v credential.</param>
        void ValidateHyperVServer(HyperVCredential hyperVCredential);

        /// <summary>
        /// Validates the HyperV cluster.
        /// </summary>
        /// <param name="hyperVCredential">
        /// The Hyper-V credential.
        /// </param>
        void ValidateHyperVCluster(HyperVCredential hyperVCredential);
    }
}
