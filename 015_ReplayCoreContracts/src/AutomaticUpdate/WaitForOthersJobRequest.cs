/*
 * Child background job request whose only data of its own is the Timeout, serialized as "timeout".
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    [DataContract(Namespace = Namespaces.Current, Name = "waitForOthersJobRequest")]
    public class WaitForOthersJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "timeout")]
        public TimeSpan Timeout { get; set; }
    }
}
