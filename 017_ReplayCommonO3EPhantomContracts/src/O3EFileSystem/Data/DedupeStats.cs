namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// What deduplication did to the data written through one file, as the engine reports it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DedupeStats
    {
    }
}
