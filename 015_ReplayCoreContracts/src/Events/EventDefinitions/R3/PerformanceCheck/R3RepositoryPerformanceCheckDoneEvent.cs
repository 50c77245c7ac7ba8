/*
 * Declares the informational, repository-scoped, default-enabled event for a finished repository
 * performance check, whose payload holds a deployment session id, a boolean result and an error
 * message.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Events;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.PerformanceCheck
{
    [Event(Scope = EventScope.Repository, Level = EventLevel.Information, EnabledByDefault = true)]
    public class R3RepositoryPerformanceCheckDoneEvent : EventBase<R3RepositoryPerformanceCheckDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get
            {
                return WindowsEventLogId.R3RepositoryPerformanceCheckDoneEvent;
            }
        }
    }
}
