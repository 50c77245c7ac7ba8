/*
 * Child job request that registers a repository with an O3E Phantom server. It repeats the create
 * request's open-existing flag and three configurations but carries no credentials or passphrase.
 * It also lacks the Serializable attribute that the create request has.
 */
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRegisterRepositoryJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EPhantomRegisterRepositoryJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "openExisting")]
        public bool OpenExisting { get; set; }

        [DataMember(Name = "repositoryConfiguration")]
        public O3ERepositoryConfiguration RepositoryConfiguration { get; set; }

        [DataMember(Name = "securityConfiguration")]
        public O3ESecurityConfiguration SecurityConfiguration { get; set; }

        [DataMember(Name = "serverConfiguration")]
        public O3EServerConfiguration ServerConfiguration { get; set; }
    }
}
