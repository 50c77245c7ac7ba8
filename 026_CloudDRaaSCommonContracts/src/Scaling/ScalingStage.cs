using System.ComponentModel.DataAnnotations;

namespace Cloud.DRaaS.Common.Contracts.Scaling
{
    /// <summary>
    /// Stage of scale process.
    /// </summary>
    public enum ScalingStage
    {
        /// <summary>
        /// Unknown stage.
        /// </summary>
        [Display(Name = "Unknown")]
        Unknown,

        /// <summary>
        /// Initializing scaling.
        /// </summary>
        [Display(Name = "Initializing scale action execution")]
        Starting,

        /// <summary>
        /// Finished scaling successfully.
        /// </summary>
        [Display(Name = "Done executing scale action")]
        Done,

        /// <summary>
        /// Failed scaling with error.
        /// </summary>
        [Display(Name = "Failed to scale cluster")]
        Error,

        /// <summary>
        /// Adding node(s) to scale set.
        /// </summary>
        [Display(Name = "Adding nodes to scale set")]
        AddingNode,

        /// <summary>
        /// Creating data accounts.
        /// </summary>
        [Display(Name = "Creating additional data accounts")]
        CreatingDataAccounts,

        /// <summary>
        /// Moving service states from existing machines in the scale set to new ones in scale up.
        /// </summary>
        [Display(Name = "Moving active jobs from nodes '{0}'")]
        MovingServiceStates,

        /// <summary>
        /// Removing node(s) from scale set.
        /// </summary>
        [Display(Name = "Removing nodes '{0}' from scale set")]
        RemovingNode,

        /// <summary>
        /// Rebalancing dedup cache.
        /// </summary>
        [Display(Name = "Rebalancing deduplication cache")]
        RebalancingDedupCache
    }
}
