using System;

namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Network scanning parameters
    /// </summary>
    [Flags]
    public enum ServerOptions
    {
        /// <summary>
        /// No options
        /// </summary>
        None = 0,

        /// <summary>
        /// Include SQL servers into results
        /// </summary>
        SqlServer = 1
    }
}
