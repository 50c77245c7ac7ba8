namespace Cloud.DRaaS.Common.Contracts.Commands
{
    /// <summary>
    /// Contains priorities running different commands in the service.
    /// Low priority actions are always queued behind high priority commands.
    /// </summary>
    /// <remarks>
    /// Always update command priorities before executing new commands, or when complex command changes its flow.
    /// </remarks>
    public enum CommandPriority
    {
        /// <summary>
        /// Low priority commands that can run in parallel.
        /// Usually, Azure export VM export commands.
        /// </summary>
        Low = 0,

        /// <summary>
        /// Medium priority commands can not run in parallel with other medium priority commands but not affect any entities
        /// that can be changed by high priority commands.
        /// Usually, such as agent rollup commands or recovery point stack operation commands.
        /// </summary>
        Medium = 1,

        /// <summary>
        /// High priority commands should either run exclusively (for example, if a server imports commands cause a registration of a new recovery point),
        /// or they can run in parallel with medium priority operations, but can not run in parallel with themselves
        /// (for example, if one server import command attempts to update a registered seed drive to address a location change, no other import should be able to run).
        /// </summary>
        High = 2,
    }
}
