namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Represents an SQL server authentication type
    /// </summary>
    public enum SqlServerAuthenticationType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// SQL server authentication
        /// </summary>
        SqlServer = 1,

        /// <summary>
        /// Windows authentication
        /// </summary>
        Windows = 2
    }
}
