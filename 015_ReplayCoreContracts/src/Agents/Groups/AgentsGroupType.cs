namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents different Agents groups that can be on the core.
    /// </summary>
    public enum AgentsGroupType
    {
        /// <summary>
        /// Agents groups which provides protected Agent Ids.
        /// </summary>
        ProtectedAgents = 0,
        /// <summary>
        /// Agents groups which provides replicated Agent Ids.
        /// </summary>
        ReplicatedAgents,
        /// <summary>
        /// Agents groups which provides Agent Ids created for recovery points only retention.
        /// </summary>
        RecoveryPointsOnly,
        /// <summary>
        /// User defined Agents group.
        /// </summary>
        UserGroup,
        /// <summary>
        /// Agents groups which provides Agent Ids created for recovery points on Backup Repository.
        /// </summary>
        BackupAgents
    }
}
