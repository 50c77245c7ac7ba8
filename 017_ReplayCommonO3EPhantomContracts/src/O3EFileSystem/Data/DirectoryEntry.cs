namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One entry of a device directory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DirectoryEntry
    {
        public string Name { get; set; }

        public DirectoryEntryType EntryType { get; set; }
    }
}
