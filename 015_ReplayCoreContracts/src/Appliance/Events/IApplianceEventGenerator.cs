using Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents;

namespace Replay.Core.Contracts.Appliance.Events
{
    /// <summary>
    /// Defines methods required for appliance events creation.
    /// </summary>
    public interface IApplianceEventGenerator
    {
        /// <summary>
        /// Adds appliance event related to appliance status changing.
        /// </summary>
        /// <param name="applianceEvent">Appliance event.</param>
        void GenerateApplianceEvent(ApplianceDetailsInfo applianceEvent);

        /// <summary>
        /// Adds appliance event related to appliance overall status changing.
        /// </summary>
        /// <param name="applianceEvent">Appliance event.</param>
        void GenerateApplianceOverallStatusChangedEvent(ApplianceDetailsInfo applianceEvent);
    }
}
