/*
 * Child job request that restarts an O3E Phantom server described by its configuration.
 * O3EServerRestartJobRequest carries the same member as a top-level job request.
 */
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomServerRestartActionJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServerRestartActionJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "serverConfiguration")]
        public O3EServerConfiguration ServerConfiguration { get; set; }
    }
}
