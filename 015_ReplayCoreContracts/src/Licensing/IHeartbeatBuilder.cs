namespace Replay.Core.Contracts.Licensing
{
    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.Agent;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.Core;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor;
    using AgentPhoneHomeData = global::Cloud.Common.Contracts.PhoneHome.RequestData.Agent.AgentPhoneHomeData;
    using CorePhoneHomeData = global::Cloud.Common.Contracts.PhoneHome.RequestData.Core.CorePhoneHomeData;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes operations on the license heartbeat data builder.
    /// </summary>
    public interface IHeartbeatBuilder
    {
        /// <summary>
        /// Builds the core phone home data.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns>The filled core data for phone home operation.</returns>
        CorePhoneHomeData BuildCorePhoneHomeData(LicenseConfiguration configuration, ProductType productType);

        /// <summary>
        /// Builds the agent phone home data.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="agent">The agent.</param>
        /// <returns>The filled agent data for phone home operation.</returns>
        AgentPhoneHomeData BuildAgentPhoneHomeData(LicenseConfiguration configuration, IAgent agent);

        /// <summary>
        /// Builds the hypervisor phone home data.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="agent">The agent.</param>
        /// <returns>The filled hypervisor data for phone home operation.</returns>
        HypervisorPhoneHomeData BuildHypervisorPhoneHomeData(LicenseConfiguration configuration, IAgent agent);
    }
}
