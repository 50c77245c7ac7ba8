namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    /// <summary>
    /// Selects how much a rollup pass consolidates. Each member widens the one before it, so the
    /// order runs from narrowest to broadest scope.
    /// </summary>
    public enum RollupOperation
    {
        /// <summary>
        /// Consolidate only those versions which are marked for consolidation.
        /// </summary>
        Rollup,

        /// <summary>
        /// Consolidate versions marked for consolidation and also those, which are considered expired because of retention.
        /// </summary>
        AdHocDelete,

        /// <summary>
        /// Consolidate versions marked for consolidation and also those, which are considered expired because of retention.
        /// Additionally, applies gargabe collector to delete orphan nodes and container structures in the storage index
        /// as well as orphan versions.
        /// </summary>
        AdHocDeleteIncludingOrphans
    }
}
