/*
 * Serializable plan for an agent and a core: chains of volume image info to merge and chains to
 * delete. It uses VolumeImagesInfoChainCollection, the info-only form of a chain, whereas
 * CellRollupPlan holds IVolumeImage chains.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "RollupPlan", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class RollupPlan
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<VolumeImagesInfoChainCollection> ChainsToMerge { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<VolumeImagesInfoChainCollection> ChainsToDelete { get; set; }
    }
}
