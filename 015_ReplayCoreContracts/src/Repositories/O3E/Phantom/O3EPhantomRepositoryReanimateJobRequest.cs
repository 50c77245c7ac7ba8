/*
 * Request to reanimate the repository named by RepositoryId, stating whether maintenance will run.
 * Because it implements IRepositoryBackgroundJobRequest, code that handles that interface can
 * accept it.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryReanimateJobRequest", Namespace = "http://ralridor.com/management/api/2010/05") ]
    public class O3EPhantomRepositoryReanimateJobRequest : BackgroundJobRequest, IRepositoryBackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }
        
        [DataMember(Name = "willRunMaintenance")]
        public bool WillRunMaintenance { get; set; }
    }
}
