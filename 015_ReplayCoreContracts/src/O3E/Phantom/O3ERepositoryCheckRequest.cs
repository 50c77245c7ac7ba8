/*
 * Request contract that names, by Guid, the repository to check; it carries nothing else.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryCheckRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryCheckRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }        
    }
}
