/*
 * Declares the client contract for core events and alerts: searching, counting and paging events,
 * reading event details and event types, dismissing alerts for one event, one agent or the core,
 * reading and writing event and per-agent alert configuration, test emails, template checks, and
 * raising an event by type name. Each call has blocking and Task forms, and configuration and
 * detail reads add knownETag-cached forms.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.Configuration;
using Replay.Core.Contracts.Events.EventDefinitions;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IEventsManagementCoreClient
	{
		void ResetConnection();
		/// <summary>
		/// Unlike GetEvents, this date-range query takes an EventsDateRange and has no paging or
		/// count companion.
		/// </summary>
		EventSummariesCollection GetCachedEventsByDate( EventsDateRange eventsDateRange );
		Task<EventSummariesCollection> StartGetCachedEventsByDate( EventsDateRange eventsDateRange );
		void DismissAllAgentAlerts( string agentId );
		Task StartDismissAllAgentAlerts( string agentId );
		void DismissAllCoreAlerts();
		Task StartDismissAllCoreAlerts();
		EventTypeGroupInfoCollection GetEventTypes();
		Task<EventTypeGroupInfoCollection> StartGetEventTypes();
		CachedResponse<EventTypeGroupInfoCollection> CachedGetEventTypes( string knownETag );
		Task<CachedResponse<EventTypeGroupInfoCollection>> StartCachedGetEventTypes( string knownETag );
		EventDetail GetDetailsForEvent( string eventId );
		Task<EventDetail> StartGetDetailsForEvent( string eventId );
		CachedResponse<EventDetail> CachedGetDetailsForEvent( string eventId, string knownETag );
		Task<CachedResponse<EventDetail>> StartCachedGetDetailsForEvent( string eventId, string knownETag );
		void DismissEvent( string eventId );
		Task StartDismissEvent( string eventId );
		EventsConfiguration GetConfiguration();
		Task<EventsConfiguration> StartGetConfiguration();
		CachedResponse<EventsConfiguration> CachedGetConfiguration( string knownETag );
		Task<CachedResponse<EventsConfiguration>> StartCachedGetConfiguration( string knownETag );
		void SetConfiguration( EventsConfiguration config );
		Task StartSetConfiguration( EventsConfiguration config );
		void SendTestEmail( SendTestEventEmailRequest request );
		Task StartSendTestEmail( SendTestEventEmailRequest request );
		AgentAlertSettings GetAgentAlertsSettings( string agentId );
		Task<AgentAlertSettings> StartGetAgentAlertsSettings( string agentId );
		CachedResponse<AgentAlertSettings> CachedGetAgentAlertsSettings( string agentId, string knownETag );
		Task<CachedResponse<AgentAlertSettings>> StartCachedGetAgentAlertsSettings( string agentId, string knownETag );
		void SetAgentAlertsSettings( string agentId, AgentAlertSettings alertSettings );
		Task StartSetAgentAlertsSettings( string agentId, AgentAlertSettings alertSettings );
		/// <summary>
		/// The parameter type is fully qualified, so this EmailSettings is the one from the
		/// AlertsNotificators.Email namespace.
		/// </summary>
		bool IsEmailTemplateValid( Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email.EmailSettings emailSettings );
		Task<bool> StartIsEmailTemplateValid( Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email.EmailSettings emailSettings );
		EventSummariesCollection GetEvents( EventSearchParameters searchParameters );
		Task<EventSummariesCollection> StartGetEvents( EventSearchParameters searchParameters );
		/// <summary>
		/// The page size and page number are passed as strings, not ints, so a caller formats the
		/// numbers before calling.
		/// </summary>
		EventSummariesCollection GetEventsByPage( string eventsPerPage, string page, EventSearchParameters searchParameters );
		Task<EventSummariesCollection> StartGetEventsByPage( string eventsPerPage, string page, EventSearchParameters searchParameters );
		/// <summary>
		/// The count takes the same EventSearchParameters as GetEvents and GetEventsByPage, so one
		/// parameter object can drive both the count and the paged fetch.
		/// </summary>
		int GetEventsCount( EventSearchParameters searchParameters );
		Task<int> StartGetEventsCount( EventSearchParameters searchParameters );
		/// <summary>
		/// The event type is named by a string, not by one of the types returned from
		/// GetEventTypes.
		/// </summary>
		void GenerateEvent( string eventTypeName, EventDetailsInfo eventDetailsInfo );
		Task StartGenerateEvent( string eventTypeName, EventDetailsInfo eventDetailsInfo );
	}
}
