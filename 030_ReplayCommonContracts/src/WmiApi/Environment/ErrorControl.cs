namespace Replay.Common.Contracts.WmiApi.Environment
{
    /// <summary>
    /// Specifies the severity of the error and the action taken, if this service fails to start. 
    /// If any value outside the list is specified, the error is accepted and is treated as Normal. 
    /// The startup program logs the error, if possible.
    /// </summary>
    public enum ErrorControl
    {
        /// <summary>
        /// Service error-control levels. Per the summary, values outside this list are treated as
        /// Normal.
        /// </summary>
        Unknown = 0,
        Ignore = 1,
        Normal = 2,
        Severe = 3,
        Critical = 4
    }
}
