namespace Replay.Common.Contracts.Oracle
{
    /// <summary>
    /// How to specify the policy to be used when pruning
    /// a database's transaction log backup chain.
    /// </summary>
    public enum OracleLogTruncationPolicy
    {
        /// <summary>
        /// Default is zero, so a policy that was never set reads as Default.
        /// </summary>
        Default = 0,
        KeepNewest = 1,
        KeepSpecificAmount = 2,
    }

    /// <summary>
    /// Unit for a retention amount; None is zero and means no unit was given.
    /// </summary>
    public enum RetentionUnit
    {
        None = 0,
        Day = 1,
        Week = 2,
        Month = 3,
        Year = 4,
    }
}
