using System.Collections.Generic;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Rollup
{
    /// <summary>
    /// describes plan of merges and deletions for each cell.
    /// </summary>
    public class CellRollupPlan
    {
        /// <summary>
        /// creates new instance of CellRollupPlan
        /// </summary>
        public CellRollupPlan(AgentInfoSummary info, RollupGranularityCell cell,
            IEnumerable<IVolumeImage> allImages, IEnumerable<VolumeImagesChainCollection> chainsToMerge, IEnumerable<VolumeImagesChainCollection> chainsToDelete, RollupOperation operation)
        {
            AllVolumeImages = allImages;
            ChainsToMerge = chainsToMerge;
            ChainsToDelete = chainsToDelete;
            AgentInfoSummary = info;
            Cell = cell;
            Operation = operation;
        }

        /// <summary>
        /// information about the agent to which those volumeImages belong to.
        /// </summary>
        public AgentInfoSummary AgentInfoSummary { get; private set; }

        /// <summary>
        /// the <see cref="RollupGranularityCell"/>
        /// </summary>
        public RollupGranularityCell Cell { get; private set; }

        /// <summary>
        /// all the volume images in the cell.
        /// </summary>
        public IEnumerable<IVolumeImage> AllVolumeImages { get; private set; }

        /// <summary>
        /// items that should be merged according to <see cref="RetentionPolicy"/> and <see cref="GranularityTable"/>, by chain.
        /// </summary>
        public IEnumerable<VolumeImagesChainCollection> ChainsToMerge { get; private set; }

        /// <summary>
        /// items that should be deleted according to <see cref="RetentionPolicy"/> and <see cref="GranularityTable"/>, by chain.
        /// </summary>
        public IEnumerable<VolumeImagesChainCollection> ChainsToDelete { get; private set; }
        
        /// <summary>
        /// the operation we are doing.
        /// </summary>
        public RollupOperation Operation { get; private set; }

        /// <summary>
        /// Total bytes to process in this rollup operation
        /// </summary>
        public ulong TotalBytesToDo { get; set; }

        /// <summary>
        /// Total bytes to process in this rollup operation (For display)
        /// </summary>
        public ulong TotalBytesToShow { get; set; }

        /// <summary>
        /// for UI usage.
        /// </summary>
        public double TotalBytesProgressRatio 
        {
            // Returns a ratio from 0 upward for progress display.
            get 
            {
                // Zero total work yields 0.0 instead of dividing by zero.
                if (0 == TotalBytesToDo) return 0.0;
                // No shown bytes with nonzero work reports 1.0, treated as complete. Example: do
                // 100, show 0 gives 1.0.
                if (0 == TotalBytesToShow) return 1.0;
                // Example: 25 shown of 100 to do gives 0.25.
                return (double)TotalBytesToShow / (double)TotalBytesToDo;
            }
        }
    }
}
