namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Represents an operating system type
    /// </summary>
    public enum OsType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Microsoft Windows
        /// </summary>
        Windows = 1,

        /// <summary>
        /// Unix (not Microsoft operating system)
        /// </summary>
        Unix = 2
    }
}
