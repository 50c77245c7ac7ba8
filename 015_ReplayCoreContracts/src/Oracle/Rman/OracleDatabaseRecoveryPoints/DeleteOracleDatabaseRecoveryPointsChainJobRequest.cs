/*
 * Background job request that names, by a string identifier rather than a Guid, the Oracle
 * database recovery point whose chain is to be deleted.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    [DataContract(Name = "deleteOracleDatabaseRecoveryPointsChainJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class DeleteOracleDatabaseRecoveryPointsChainJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "recoveryPointId")]
        public String RecoveryPointId { get; set; }
    }
}
