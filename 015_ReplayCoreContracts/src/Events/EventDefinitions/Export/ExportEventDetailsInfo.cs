/*
 * Holds the details for export jobs and virtual standby target events. ExportEventDetailsInfo
 * records the target description and binds the event to one agent and, optionally, one job.
 * ExportEventErrorDetailsInfo extends it with an error message, server error details and the
 * agent's display name. VirtualStandbyTargetDetailsInfo carries a free-form message.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Export;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.Export
{
    [DataContract(Name = "exportEventDetails", Namespace = NamespaceConstant.ManagementApiCurrent)]
    public class ExportEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// EmitDefaultValue false leaves this member out of the serialized output while it is null.
        /// It stays null unless it is set after construction or by the error subclass.
        /// </summary>
        [DataMember(Name = "agentDisplayName", EmitDefaultValue = false)]
        public string AgentDisplayName { get; set; }

        public ExportEventDetailsInfo(string exportTargetDescription, Guid agentId, Guid jobId )
        {
          AgentIds = new AgentIdsCollection { agentId };
          JobId = jobId;
          ExportTargetDescription = exportTargetDescription;
        }

        /// <summary>
        /// Sets only the agent; JobId and ExportTargetDescription are left unassigned.
        /// </summary>
        public ExportEventDetailsInfo( Guid agentId)
        {
          AgentIds = new AgentIdsCollection { agentId };
        }

        [DataMember(Name = "exportTargetDescription")]
        public string ExportTargetDescription { get; set; }
    }

    [DataContract(Name = "exportEventErrorDetails", Namespace = NamespaceConstant.ManagementApiCurrent)]
    public class ExportEventErrorDetailsInfo : ExportEventDetailsInfo
    {
        public ExportEventErrorDetailsInfo(string errorMessage, WCFClientBase.ServerError serverError,
            string exportTargetDescription, Guid agentId, Guid jobId, string agentDisplayName)
            : base(exportTargetDescription, agentId, jobId)
        {
            ErrorMessage = errorMessage;
            ErrorDetails = serverError;
            AgentDisplayName = agentDisplayName;
        }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }

    [DataContract(Name = "exportVirtualStandbyTargetDetailsInfo", Namespace = NamespaceConstant.ManagementApiCurrent)]
    public class VirtualStandbyTargetDetailsInfo : EventDetailsInfo
    {
        public VirtualStandbyTargetDetailsInfo()
        {
            AgentIds = new AgentIdsCollection();   // this event should not be bound to any agent
        }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
