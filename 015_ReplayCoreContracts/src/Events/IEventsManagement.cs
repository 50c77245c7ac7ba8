using Replay.Core.Contracts.Events.Configuration;
using Replay.ServiceHost.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// This interface allows working with events and alerts. Through this interface, event configuration and Agent alerts settings can be retrieved and set. 
    /// In addition, a test email similar to an email sent if event email notification is configured can be sent via this interface.
    /// The Core and Agent events and alerts can be worked with additional granularity including retrieving all events or a subset of events.
    /// </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("events/")]
    [Description("This interface allows working with events and alerts. Through this interface, event configuration and Agent alerts settings can be retrieved and set. " +
        "In addition, a test email similar to an email sent if event email notification is configured can be sent via this interface. " +
        "The Core and Agent events and alerts can be worked with additional granularity including retrieving all events or a subset of events. ")]
    public interface IEventsManagement
    {
        /// <summary>
        /// Gets the summary information for cached events associated with the specified core ordering by date
        /// </summary>
        /// <param name="eventsDateRange"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "cachedEventsDateParam", Method = "PUT")]
        [Description("Gets the summary information for cached events associated with the specified core ordering by date")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventSummariesCollection GetCachedEventsByDate(EventsDateRange eventsDateRange);

        /// <summary>
        /// Marks all alerts for the agent as read, thereby dismissing them from the list of alerts.
        /// </summary>
        /// <param name="agentId">Agents API identifier</param>
        [WebInvoke(UriTemplate = "agents/{agentId}/all", Method = "DELETE")]
        [Description("Marks all alerts for the agent as read, thereby dismissing them from the list of alerts.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void DismissAllAgentAlerts(string agentId);

        /// <summary>
        /// Marks all alerts for the core as read, thereby dismissing them from the list of alerts.
        /// </summary>
        [WebInvoke(UriTemplate = "core/all", Method = "DELETE")]
        [Description("Marks all alerts for the core as read, thereby dismissing them from the list of alerts.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void DismissAllCoreAlerts();

        /// <summary>
        /// Gets the list of all possible event types, organized into groups.
        /// </summary>
        [WebGet(UriTemplate = "types")]
        [Description("Gets the list of all possible event types, organized into groups.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventTypeGroupInfoCollection GetEventTypes();

        /// <summary>
        /// Gets the details for a single event.
        /// </summary>
        /// <param name="eventId">Identifier of event to retrieve details.</param>
        /// <returns>Details of the event.</returns>
        [WebGet(UriTemplate = "event/{eventId}")]
        [Description("Gets the details for a single event.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventDetail GetDetailsForEvent(string eventId);

        /// <summary>
        /// Marks an event as read, thereby dismissing it from the list of events.
        /// </summary>
        /// <param name="eventId">Identifier of event to dismiss. To dismiss an Agent event, the Agent must be removed prior to dismissing the event.</param>
        [WebInvoke(UriTemplate = "event/{eventId}", Method = "DELETE")]
        [Description("Marks an event as read, thereby dismissing it from the list of events.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void DismissEvent(string eventId);

        /// <summary>
        /// Returns configuration information for events such as email content and notification settings.
        /// </summary>
        /// <returns>Event configuration information.</returns>
        [WebGet(UriTemplate = "config")]
        [Description("Returns configuration information for events such as email content and notification settings.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventsConfiguration GetConfiguration();

        /// <summary>
        /// Sets configuration information for events such as email content and notification settings.
        /// </summary>
        /// <param name="config">New event configuration.</param>
        [WebInvoke(UriTemplate = "config", Method = "POST")]
        [Description("Sets configuration information for events such as email content and notification settings.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetConfiguration(EventsConfiguration config);

        /// <summary>
        /// Generates and sends a test email notification based on the specified email configuration.
        /// </summary>
        /// <param name="request">Test email parameters.</param>
        [WebInvoke(UriTemplate = "config/email/test", Method = "POST")]
        [Description("Generates and sends a test email notification based on the specified email configuration.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SendTestEmail(SendTestEventEmailRequest request);

        /// <summary>
        /// Returns the alert settings for the specified agent such as email content and notification settings.
        /// </summary>
        /// <param name="agentId">Agents API identifier.</param>
        /// <returns>Alert settings for the specified agent.</returns>
        [WebGet(UriTemplate = "config/agents/{agentId}")]
        [Description("Returns the alert settings for the specified agent such as email content and notification settings.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentAlertSettings GetAgentAlertsSettings(string agentId);

        /// <summary>
        /// Sets alert settings for the specified agent such as email content and notification settings.
        /// </summary>
        /// <param name="agentId">Agents API identifier.</param>
        /// <param name="alertSettings">Alert settings.</param>
        [WebInvoke(UriTemplate = "config/agents/{agentId}", Method = "POST")]
        [Description("Sets alert settings for the specified agent such as email content and notification settings.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetAgentAlertsSettings(string agentId, AgentAlertSettings alertSettings);

        /// <summary>
        /// Checks correctness of email's templates
        /// </summary>
        /// <param name="emailSettings">Email templates for checking</param>
        [WebInvoke(UriTemplate = "checkTemplate", Method = "POST")]
        [Description("Checks correctness of email's templates")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool IsEmailTemplateValid(Configuration.AlertsNotificators.Email.EmailSettings emailSettings);

        /// <summary>
        /// Gets collection of events that match to search parameters. The result collection is sorted by UtcTimestamp in descending order.
        /// </summary>
        /// <param name="searchParameters">Event search parameters.</param>
        [WebInvoke(UriTemplate = "getEvents", Method = "POST")]
        [Description("Gets collection of events that match to search parameters. The result collection is sorted by UtcTimestamp in descending order.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventSummariesCollection GetEvents(EventSearchParameters searchParameters);

        /// <summary>
        /// Gets collection of events that match to search parameters, paged for easy viewing in a paged grid. The result collection is sorted by UtcTimestamp in descending order.
        /// </summary>
        /// <param name="eventsPerPage">Max events per page.</param>
        /// <param name="page">Requested pager number.</param>
        /// <param name="searchParameters">Event search parameters.</param>
        [WebInvoke(UriTemplate = "getEventsByPage/{eventsPerPage}/{page}", Method = "POST")]
        [Description("Gets collection of events that match to search parameters, paged for easy viewing in a paged grid. The result collection is sorted by UtcTimestamp in descending order.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        EventSummariesCollection GetEventsByPage(string eventsPerPage, string page, EventSearchParameters searchParameters);

        /// <summary>
        /// Gets count of events that match to search parameters.
        /// </summary>
        /// <param name="searchParameters">Event search parameters.</param>
        [WebInvoke(UriTemplate = "getEventsCount", Method = "POST")]
        [Description("Gets count of events that match to search parameters.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        int GetEventsCount(EventSearchParameters searchParameters);

        /// <summary>
        /// Generates an event.
        /// </summary>
        /// <param name="eventTypeName"> Event type name.</param>
        /// <param name="eventDetailsInfo">Event details info .</param>
        [WebInvoke(UriTemplate = "generateEvent/{eventTypeName}", Method = "POST")]
        [Description("Generates an event.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void GenerateEvent(string  eventTypeName, EventDefinitions.EventDetailsInfo eventDetailsInfo);
    }
}
