namespace Replay.Core.Contracts.CoreCallback
{
    using Replay.Agent.Contracts.CoreCallback;

    /// <summary>
    /// Creates core callback service configurations.
    /// </summary>
    public interface ICoreCallbackServiceConfigurationFactory
    {
        /// <summary>
        /// Creates the core callback service configuration.
        /// </summary>
        /// <returns>Core callback service configuration.</returns>
        CoreCallbackServiceConfiguration Create();
    }
}
