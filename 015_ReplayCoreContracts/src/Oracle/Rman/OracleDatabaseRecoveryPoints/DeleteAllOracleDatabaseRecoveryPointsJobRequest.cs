/*
 * Background job request listing the repositories to delete Oracle database recovery points from,
 * held in a Guid collection serialized as repositoryIds.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    [DataContract(Name = "deleteAllOracleDatabaseRecoveryPointsForAgentJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class DeleteAllOracleDatabaseRecoveryPointsJobRequest: BackgroundJobRequest
    {
        [DataMember(Name = "repositoryIds")]
        public GuidCollection Repositories { get; set; }
    }
}
