/*
 * Contract that pairs one repository's info with its protected byte count and recovery point
 * count.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.Metadata
{
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "bulkRepositoryData")]
    public class BulkRepositoryData
    {
        [DataMember(Name = "repositoryInfo")]
        public RepositoryInfo RepositoryInfo { get; set; }

        [DataMember(Name = "protectedDataBytes")]
        public long ProtectedDataBytes { get; set; }

        [DataMember(Name = "recoveryPointsCount")]
        public int RecoveryPointsCount { get; set; }
    }
}
