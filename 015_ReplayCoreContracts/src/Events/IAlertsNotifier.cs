/*
 * Accepts events as alerts and can stop its alert queue processing. It also takes refreshed
 * notification group settings for the core and for each agent, keyed by agent Guid.
 */
using System.Collections.Generic;
using Replay.Core.Contracts.Events.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Events
{
    public interface IAlertsNotifier : IService, System.IDisposable
    {
        void AddEvent(IEvent alert);
        void StopAlertsQueueProcessing();
        void RefreshSettings(AlertNotificationGroupsCollection coreSettings, IDictionary<System.Guid, AlertNotificationGroupsCollection> agentsSettings);
    }
}
