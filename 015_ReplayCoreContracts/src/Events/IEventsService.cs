using Replay.Core.Contracts.Events.Configuration;
using Replay.ServiceHost.Contracts.Services;
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Events Service
    /// </summary>
    public interface IEventsService : IConfigurableService<EventsConfiguration>
    {
        /// <summary>
        /// Configuration
        /// </summary>
        EventsConfiguration CurrentConfiguration { get; }

        /// <summary>
        /// Indicates, whether service jobs notification is enabled.
        /// </summary>
        bool ServiceJobsNotificationEnabled { get; }

        /// <summary>
        /// All event types registered in system
        /// </summary>
        IEnumerable<IEventType> EventTypes { get; }

        /// <summary>
        /// Get groups of event types for display to the user.
        /// </summary>
        /// <returns></returns>
        EventTypeGroupInfoCollection SelectEventTypeGroups();

        /// <summary>
        /// Get detail for an event by event identifier.
        /// </summary>
        /// <param name="id">Event identifier. Format: common.GUID</param>
        /// <returns></returns>
        EventDetail SelectEventDetail(Guid id);

        /// <summary>
        /// Selects events from cache. 
        /// </summary>
        /// <param name="fromDate">Date of the event from which we should select cached events.</param>
        /// <param name="recordCount">Number of events to select.</param>
        /// <returns>Events from cache.</returns>
        EventSummariesCollection SelectCachedEventsByDate(DateTime fromDate, uint recordCount);

        /// <summary> 
        /// Dismiss all alerts for an agent. After this method returns, GetBrowseInfo will return no alerts for the identified agent.
        /// </summary>
        /// <param name="agentId"></param>
        void DismissAgentAlerts(Guid agentId);

        /// <summary> 
        /// Dismiss all alerts for the core. After this method returns, GetBrowseInfo will return no alerts for the core.
        /// </summary>
        void DismissCoreAlerts();

        /// <summary>
        /// Dismiss the specified event. It will no longer be included in GetAlertsOfInterest even if when the next read is more recent than this one.
        /// </summary>
        /// <param name="eventId">ID of the event we hope to dismiss</param>
        void DismissEvent(Guid eventId);

        /// <summary>
        /// Gets collection of events that match to search parameters.
        /// </summary>
        /// <param name="searchParameters">Event search parameters.</param>
        /// <returns>Collection of events that match to parameters. The result collection is sorted by UtcTimestamp in descending order.</returns>
        EventSummariesCollection GetEvents(EventSearchParameters searchParameters);

        /// <summary>
        /// Gets collection of events that match to search parameters, paged for easy viewing in a paged grid.
        /// </summary>
        /// <param name="eventsPerPage">Max events per page.</param>
        /// <param name="page">Requested pager number.</param>
        /// <param name="searchParameters">Event search parameters.</param>
        /// <returns>Collection of events that match to parameters, paged for easy viewing in a paged grid. The result collection is sorted by UtcTimestamp in descending order.</returns>
        EventSummariesCollection GetEventsByPage(uint eventsPerPage, uint page, EventSearchParameters searchParameters);

        /// <summary>
        /// Gets count of events that match to search parameters.
        /// </summary>
        /// <param name="searchParameters">Event search parameters.</param>
        /// <returns>Count of events that match to search parameters.</returns>
        int GetEventsCount(EventSearchParameters searchParameters);
    }
}
