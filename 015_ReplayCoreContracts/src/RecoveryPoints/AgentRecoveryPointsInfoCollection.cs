/*
 * A serializable list of per-agent recovery point summaries that can start empty or wrap an
 * existing list.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "agentsRecoveryPointsInfo", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentRecoveryPointsInfoCollection : Collection<AgentRecoveryPointsInfo>
    {
        public AgentRecoveryPointsInfoCollection()
        {
        }

        /// <summary>
        /// The base constructor wraps the given list without copying it, so later changes to source
        /// show through here.
        /// </summary>
        public AgentRecoveryPointsInfoCollection(IList<AgentRecoveryPointsInfo> source) : base(source)
        {
        }
    }
}
