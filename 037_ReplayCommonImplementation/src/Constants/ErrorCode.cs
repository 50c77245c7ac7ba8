namespace Replay.Common.Constants
{
    /// <summary>
    /// Codes that a progress callback returns to the virtual disk library.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Go on.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Stop the operation; the library's own code for a canceled operation.
        /// </summary>
        Cancelled = unchecked((int)0x80000007)
    }
}
