/*
 * Data contract pairing a repository identifier with a job identifier; either one is Guid.Empty
 * when it is never set.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomCreateRepositoryResponse", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ECreateRepositoryResponse
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }
}
