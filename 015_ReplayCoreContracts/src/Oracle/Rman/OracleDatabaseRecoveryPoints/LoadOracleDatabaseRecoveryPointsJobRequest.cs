/*
 * Child background job request to load the Oracle database recovery points of one repository,
 * which it names both by Guid and by display name.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    [DataContract(Name = "loadOracleDatabaseRecoveryPointsJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class LoadOracleDatabaseRecoveryPointsJobRequest: ChildBackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "repositoryName")]
        public String RepositoryName { get; set; }
    }
}
