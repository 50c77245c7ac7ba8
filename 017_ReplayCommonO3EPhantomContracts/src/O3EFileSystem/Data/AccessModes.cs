/*
 * Access check bits that combine, for example Read | Write = 6; None is 0.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;

    [Flags]
    public enum AccessModes
    {
        None                = 0,
        Exists              = 1 << 0,
        Read                = 1 << 1,
        Write               = 1 << 2,
        Execute             = 1 << 3
    }
}
