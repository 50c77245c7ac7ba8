namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Represents appliance health status provider.
    /// </summary>
    public interface IApplianceHealthStatusProvider
    {
        /// <summary>
        /// Gets appliance health status.
        /// </summary>
        ApplianceHealthStatus GetApplianceHealthStatus();
    }
}
