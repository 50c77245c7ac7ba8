using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.PowerShellScripting
{
    #region Event details

    /// <summary>
    /// Provides detailed information about the PowerShellScripting events
    /// </summary>
    [DataContract(Name = "powerShellScriptingEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PowerShellScriptingEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Sets the details to a collection holding only the given agent id.
        /// </summary>
        public PowerShellScriptingEventDetailsInfo(Guid agentId)
        {
            this.AgentIds = new AgentIdsCollection { agentId };
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is reported when the PowerShellExecutionJob status set as Failed due to incompatible agent platform.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = false)]
    public class AgentDoesNotSupportPowerShellExecutionEvent : EventBase<PowerShellScriptingEventDetailsInfo>
    {
        /// <summary>
        /// Disabled by default, so this warning is not raised unless it is enabled.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentDoesNotSupportPowerShellExecutionEvent; }
        }
    }

    #endregion
}
