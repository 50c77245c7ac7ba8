/*
 * Top-level job request to restart an O3E Phantom server described by its server configuration.
 * O3EServerRestartActionJobRequest is the child-job form with the same member.
 */
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomServerRestartJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServerRestartJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "serverConfiguration")]
        public O3EServerConfiguration ServerConfiguration { get; set; }
    }
}
