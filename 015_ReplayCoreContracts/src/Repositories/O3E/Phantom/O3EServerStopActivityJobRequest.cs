/*
 * Child job request that stops activity on an O3E Phantom server, named by both its ID and its
 * host. It also states whether the server's repositories should be unmounted. The contract name
 * orders its words differently from the class name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "stopO3EPhantomServerActivityJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServerStopActivityJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "o3eServerId")]
        public Guid O3EServerId { get; set; }
        
        [DataMember(Name = "o3eServerHost")]
        public string O3EServerHost { get; set; }

        [DataMember(Name = "repositoriesShouldBeUnmounted")]
        public bool RepositoriesShouldBeUnmounted { get; set; }
    }
}
