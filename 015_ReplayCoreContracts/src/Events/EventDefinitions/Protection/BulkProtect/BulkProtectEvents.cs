/*
 * Defines a warning-level, core-scoped event and its details for a bulk protect error. The details
 * keep the server error itself and, when that error wraps an AggregateException, one string
 * holding the messages of its direct inner exceptions. The event class only supplies its fixed
 * Windows event log id.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.BulkProtect
{
    [DataContract(Name = "bulkProtectEventDetails", Namespace = Namespaces.DataContracts)]
    public class BulkProtectEventDetailsInfo : EventDetailsInfo
    {
        public BulkProtectEventDetailsInfo(ServerError serverError)
        {
            ErrorDetails = serverError;

            // The null-conditional chain and the as-cast leave Exceptions null when the error, its
            // ServerException or its Exception is null, or when the exception is not an
            // AggregateException. Inner messages "Disk full" and "Timeout" become "Disk full;
            // Timeout", and an empty InnerExceptions gives "".
            var aggregateException = serverError?.ServerException?.Exception as AggregateException;
            if (aggregateException != null)
            {
                Exceptions = String.Join("; ", aggregateException.InnerExceptions.Select(x => x.Message));
            }
        }

        [DataMember(Name = "exceptions")]
        public string Exceptions { get; set; }
    }

    /// <summary>
    /// Raised when a bulk protect failed.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class BulkProtectErrorEvent : EventBase<BulkProtectEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.BulkProtectErrorEvent; }
        }
    }
}
