/*
 * Gathers four ServiceStatusInfo entries under the short wire names agents, repositories, jobs and
 * transfers, so one summary reports a separate status and message for each area. Each member is
 * independent and may be left null.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    [DataContract(Name = "statusSummary", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class StatusSummaryInfo
    {
        [DataMember(Name = "agents")]
        public ServiceStatusInfo AgentsStatus
        {
            get;
            set;
        }

        [DataMember(Name = "repositories")]
        public ServiceStatusInfo RepositoriesStatus
        {
            get;
            set;
        }

        [DataMember(Name = "jobs")]
        public ServiceStatusInfo JobsStatus
        {
            get;
            set;
        }

        [DataMember(Name = "transfers")]
        public ServiceStatusInfo TransfersStatus
        {
            get;
            set;
        }
    }
}
