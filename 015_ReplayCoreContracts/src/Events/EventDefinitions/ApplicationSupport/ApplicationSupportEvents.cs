/*
 * Defines a details contract carrying an agent name and a Warning event raised when application
 * support cannot be enabled for a non-Windows machine. The event is scoped to a volume and enabled
 * by default.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.ApplicationSupport
{
    [DataContract(Name = "applicationSupportEventDetailsInfo", Namespace = Namespaces.API_NS_2010_05)]
    public class ApplicationSupportEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Because EmitDefaultValue is false, a null name is left out of the serialized form.
        /// </summary>
        [DataMember(Name = "agentName", EmitDefaultValue = false)]
        public string AgentName { get; set; }

        /// <summary>
        /// AgentIds is set to a new, empty collection, so the details start with no agent ids;
        /// callers add them afterwards.
        /// </summary>
        public ApplicationSupportEventDetailsInfo( string agentName )
        {
            this.AgentName = agentName;
            this.AgentIds = new AgentIdsCollection();
        }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Volume, EnabledByDefault = true)]
    public class CannotEnableAppSupportForNonWindowsEvent : EventBase<ApplicationSupportEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.CannotEnableAppSupportForNonWindowsEvent;
    }
}
