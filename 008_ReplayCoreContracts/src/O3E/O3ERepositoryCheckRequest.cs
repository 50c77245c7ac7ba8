/*
 * Data contract carrying the id of the repository to check, serialized as repositoryId.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E
{
    [DataContract(Name = "o3ERepositoryCheckRequest", Namespace = GlobalConstants.Namespace)]
    public class O3ERepositoryCheckRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }
    }
}
