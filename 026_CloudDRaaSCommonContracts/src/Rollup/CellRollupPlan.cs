/*
 * Result object holding one granularity cell, the rollup operation chosen for it, every volume
 * image considered and two groups of image chains, one to merge and one to delete. The constructor
 * stores the given references without copying or null checks, so later changes to the passed
 * collections show through. Setters are private, so after construction only the class itself can
 * replace a value.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System.Collections.Generic;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.Rollup;

    public class CellRollupPlan
    {
        public CellRollupPlan(
            RollupGranularityCell cell,
            IEnumerable<IVolumeImage> allImages,
            IEnumerable<VolumeImagesChainCollection> chainsToMerge,
            IEnumerable<VolumeImagesChainCollection> chainsToDelete,
            RollupOperation operation)
        {
            this.AllVolumeImages = allImages;
            this.ChainsToMerge = chainsToMerge;
            this.ChainsToDelete = chainsToDelete;
            this.Cell = cell;
            this.Operation = operation;
        }

        public RollupGranularityCell Cell { get; private set; }

        public RollupOperation Operation { get; private set; }

        public IEnumerable<IVolumeImage> AllVolumeImages { get; private set; }

        public IEnumerable<VolumeImagesChainCollection> ChainsToMerge { get; private set; }

        public IEnumerable<VolumeImagesChainCollection> ChainsToDelete { get; private set; }
    }
}
