namespace Replay.Core.Contracts.HyperV
{
    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// An instance of the protector that is responsible for shareowner protection.
    /// </summary>
    public interface IShareownerProtector
    {
        /// <summary>
        /// Runs the shareowner protection child job.
        /// </summary>
        /// <param name="agentDescriptor">The agent descriptor.</param>
        /// <param name="serverHost">The related server.</param>
        void RunProtectShareownerChildJob(AgentDescriptor agentDescriptor, string serverHost);

        /// <summary>
        /// Runs the shareowner deploy child job.
        /// </summary>
        /// <param name="agentDescriptor">The agent descriptor.</param>
        /// <param name="serverHost">The related server.</param>
        void RunDeployOnShareownerChildJob(AgentDescriptor agentDescriptor, string serverHost);
    }
}
