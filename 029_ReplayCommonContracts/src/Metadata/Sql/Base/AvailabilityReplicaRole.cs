namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    /// <summary>
    /// Defines availability replica roles
    /// See: https://msdn.microsoft.com/en-us/library/ff878305.aspx
    /// </summary>
    public enum AvailabilityReplicaRole
    {
        /// <summary>
        /// Role is determining
        /// </summary>
        Resolving = 0,
        /// <summary>
        /// Primary
        /// </summary>
        Primary = 1,
        /// <summary>
        /// Secondary
        /// </summary>
        Secondary = 2,
    }
}
