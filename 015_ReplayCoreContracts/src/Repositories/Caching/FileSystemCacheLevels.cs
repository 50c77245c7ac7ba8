using System;

namespace Replay.Core.Contracts.Repositories.Caching
{
    /// <summary>
    /// Because of [Flags], levels can be combined bitwise, and None (0) means no caching.
    /// </summary>
    [Flags]
    public enum FileSystemCacheLevels
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unset field reads as caching off.
        /// </summary>
        None = 0, // NONE means "Off" or not set

        /// <summary>
        /// Any further level must use the next unused power of two, 2, so that flags do not
        /// overlap.
        /// </summary>
        FileSystem = 1,
    }
}
