namespace Replay.Common.Contracts.Sql
{
    /// <summary>
    /// Which process called into SqlInteractionHelper which caused
    /// a database to be mounted or dismounted. 
    /// </summary>
    public enum SqlInteractionAction
    {
        /// <summary>
        /// Values may be stored, so append only.
        /// </summary>
        UnspecifiedAction = 0,
        StartSucceeded = 1,
        StartFailed = 2,
        StartBackSucceeded = 3,
        StartBackFailed = 4,
        StopSucceeded = 5,
        StopFailed = 6
    }
}
