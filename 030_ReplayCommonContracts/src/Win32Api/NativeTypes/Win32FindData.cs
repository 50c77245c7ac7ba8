namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// A file found by a directory search.
    /// </summary>
    public struct Win32FindData
    {
    }
}
