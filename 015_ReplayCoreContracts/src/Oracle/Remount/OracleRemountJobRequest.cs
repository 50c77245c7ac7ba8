/*
 * Background job request with no members of its own; its type and contract name alone identify the
 * job.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Remount
{
    [DataContract(Name = "oracleRemountJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class OracleRemountJobRequest : BackgroundJobRequest
    {
    }
}
