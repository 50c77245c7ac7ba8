namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    /// <summary>
    /// Values are explicit. Invalid (0) is the default and is not a real service kind.
    /// </summary>
    public enum ServiceKind
    {
        /// <summary>
        /// Indicates an invalid service kind. This value is not used.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Indicates a stateless service.
        /// </summary>
        Stateless = 1,
        /// <summary>
        /// Indicates a stateful service.
        /// </summary>
        Stateful = 2,
    }

    /// <summary>
    /// Values are explicit and must stay stable. The default 0 means Unknown, not None, where None
    /// means the replica is down.
    /// </summary>
    public enum StatefulReplicaRole
    {
        /// <summary>
        /// Indicates the replica role is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Indicates the replica is not up.
        /// </summary>
        None = 1,
        /// <summary>
        /// Indicates the replica is the primary.
        /// </summary>
        Primary = 2,
        /// <summary>
        /// Indicates the replica is an idle secondary.
        /// </summary>
        IdleSecondary = 3,
        /// <summary>
        /// Indicates the replica is a secondary.
        /// </summary>
        ActiveSecondary = 4,
    }
}
