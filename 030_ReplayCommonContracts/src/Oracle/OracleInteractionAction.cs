namespace Replay.Common.Contracts.Oracle
{
    /// <summary>
    /// Which process called into OracleInteractionHelper which caused
    /// a database to be mounted or dismounted. 
    /// </summary>
    public enum OracleInteractionAction
    {
        /// <summary>
        /// Result of starting or stopping an Oracle database; zero means no action was recorded.
        /// </summary>
        UnspecifiedAction = 0,
        StartSucceeded = 1,
        StartFailed = 2,
        StopSucceeded = 3,
        StopFailed = 4,
    }
}
