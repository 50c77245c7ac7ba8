using System;

namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The attributes of a file.
    /// </summary>
    [Flags]
    public enum FileAttributes : uint
    {
    }
}
